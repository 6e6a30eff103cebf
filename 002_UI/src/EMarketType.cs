/// <summary>
/// Market kinds: normal or special stuff, coin market, expedition, or NONE.
/// </summary>
public enum EMarketType {
    NONE,
    STUFF_NORMAL,
    STUFF_SPECIAL,
    COIN_MARKET,
    EXPEDITION
}
