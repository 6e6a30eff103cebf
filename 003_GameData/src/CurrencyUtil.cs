/// <summary>
/// Extension method that looks up a CrnType's thumbnail path in the currency JSON data.
/// </summary>
public static class CurrencyUtil {
	
	public static string GetThumbnailPath(this CrnType crnT) {
		return GameData.JsonObject.Currency.GetThumbnailPath(crnT);
	}

}
