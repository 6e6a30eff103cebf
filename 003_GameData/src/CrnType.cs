/// <summary>
/// The numbers are explicit and leave gaps, such as 2 to 5. Existing values must not be renumbered.
/// none is 999.
/// </summary>
public enum CrnType
{
    gold = 0,
    diamond = 2,

    crystal = 5,
    essence = 6,

    paiddia = 11,

    none = 999,
}
