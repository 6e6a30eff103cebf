namespace Views.Config
{
    /// <summary>
    /// Names of the asset bundles that the config assets are loaded from.
    /// </summary>
    public static class WhichAsset
    {
        public const string so = "so";
        public const string ui = "ui";
    }
}
