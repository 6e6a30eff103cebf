/// <summary>
/// Currency kinds with pinned numbers; 1, 3, 4 and 7 to 10 have no member, none is 999, and the
/// later kinds count up from 1000.
/// </summary>
public enum CrnType
{
    gold = 0,
    diamond = 2,

    crystal = 5,
    essence = 6,

    paiddia = 11,

    none = 999,
    NotSaved = 1000,
    CRN_MAX = 1001,
    Relic = 1002,
    GemF = 1003,
    CryEss = 1004,
    FIREGEM = 1005,
    RP = 1006,
    RUBY = 1007,
    Emerald = 1008,
    COIN_CITY = 1009,
    EmbassyCoin = 1010,
    Totem = 1011,
    CcContract = 1012,
    Point = 1013,
}
