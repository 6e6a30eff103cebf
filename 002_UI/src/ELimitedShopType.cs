/// <summary>
/// Limited shop kinds; only the beginner package is defined.
/// </summary>
public enum ELimitedShopType {
    BEGINNER_PACKAGE
}
