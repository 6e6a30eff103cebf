namespace GameData.JsonObject
{
    /// <summary>
    /// Unlock IDs that membership levels grant; the same IDs are asked for with IsUnlocked.
    /// </summary>
    public static class UnlockItemID
    {
        public const string x2_speed_up = "x2_speed_up";
        public const string x3_speed_up = "x3_speed_up";
        public const string x4_speed_up = "x4_speed_up";
        public const string incident_quick_battle = "incident_quick_battle";
        public const string incident_reset = "incident_reset";
        public const string office_search_bundle_open = "office_search_bundle_open";
    }
}
