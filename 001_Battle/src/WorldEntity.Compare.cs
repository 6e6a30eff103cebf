/// <summary>
/// Unit sort keys as instance calls (x.CompareGrade(y)); the orders are FF.UnityEntityComparison's.
/// </summary>
public sealed partial class WorldEntity
{
    public int CompareGrade(WorldEntity other) => FF.UnityEntityComparison.CompareGrade(this, other);
    public int ComparePower(WorldEntity other) => FF.UnityEntityComparison.ComparePower(this, other);
    public int CompareLevel(WorldEntity other) => FF.UnityEntityComparison.CompareLevel(this, other);
    public int CompareFamilyName(WorldEntity other) => FF.UnityEntityComparison.CompareFamilyName(this, other);
    public int CompareSkinName(WorldEntity other) => FF.UnityEntityComparison.CompareSkinName(this, other);
}
