/*
 * Builds a localization text key from a Specialty's name and parses text back to a Specialty,
 * returning NONE when the text names no member.
 */
namespace GameEnums
{
    //! imp. GameEnums.Specialty 문자열 변환 확장 메서드
    public static class SpecialtyText
    {
        public static string ToNameTextID(this Specialty specialty)
        {
            return string.Format("UNIT_SPECIALTY_{0}", specialty);
        }

        public static Specialty Parse(string strSpecialty)
        {
            Specialty parsed;
            if (!System.Enum.TryParse(strSpecialty, out parsed))
                return GameEnums.Specialty.NONE;
            return parsed;
        }
    }
}
