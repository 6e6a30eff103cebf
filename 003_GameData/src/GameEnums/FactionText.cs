/*
 * Extension methods turn a Faction into localization text keys by placing its enum name inside a
 * fixed pattern, and Parse maps a string back to a Faction.
 */
namespace GameEnums
{
    //! imp. GameEnums.Faction 문자열 변환 확장 메서드
    public static class FactionText
    {
        public static string ToNameTextID(this Faction faction)
        {
            return string.Format("PROPENSITY_{0}_NAME", faction);
        }

        public static string ToDescTextID(this Faction faction)
        {
            return string.Format("PROPENSITY_{0}_DESC", faction);
        }

        public static Faction Parse(string strFaction)
        {
            Faction parsed;
            // Text that names no member, or null, makes TryParse fail, so Parse returns CLASSIC
            // instead of throwing.
            if (!System.Enum.TryParse(strFaction, out parsed))
                return GameEnums.Faction.CLASSIC;
            return parsed;
        }
    }
}
