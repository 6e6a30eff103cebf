/*
 * Fixed string prefixes shared by the badge code; each one ends in '#', which separates it from
 * whatever follows it in a full key.
 */
namespace World.Badge
{
    public class Const
    {
        public const string VIL_OPEN_ID_PREFIX = "c#village#open#";
        public const string DGN_OPEN_ID_PREFIX = "c#dgn#open#";
        public const string ITEM_NEW_PREFIX = "c#inven#new#";
        public const string DAILY_EVENT_DONE_PREFIX = "c#dailyevent#done#";
        public const string DAILY_EVENT_REWARD_PREFIX = "c#dailyevent#reward#";
        public const string IAR_EVENT_REWARD_PREFIX = "c#iarevent#reward#";
        public const string OTR_EVENT_PREFIX = "c#otrevent#reward#";
        public const string GACHA_ITEM_COST_AVAIL_PREFIX = "c#gacha#item_avail#";
    }
}
