/// <summary>
/// Integer codes for two CRM kinds, held in mutable static fields rather than constants.
/// </summary>
public static class CrmType {
	public static int Node = 0;
	public static int PopupGift = 1;
}
