namespace Views.Config {
  /// <summary>
  /// Asset groups that AssetService.GetStaticSO takes as its first argument: "so" for the
  /// scriptable-object configs, "ui" for UI constants.
  /// </summary>
  public static class WhichAsset {
    public const string so = "so";
    public const string ui = "ui";
  }
}
