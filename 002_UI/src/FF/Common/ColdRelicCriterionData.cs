
/*
 * Holds a cold relic ID, grade and index, which default to empty, None and zero.
 */
namespace FF.Common
{
    public class ColdRelicCriterionData
    {
        public string ColdRelicID = string.Empty;
        public GameEnums.GradeName GradeName = GameEnums.GradeName.None;
        public int WisemanIndex;
    }
}
