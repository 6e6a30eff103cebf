/*
 * Plain holder for one stat's format string, value and title text ID.
 */
namespace UI.CollectBook
{
    public class UIStatInfo
    {
        public string StatValueFormat { get; set; }
        public float StatValue { get; set; }
        public string StatTitleTextID { get; set; }
    }
}
