
namespace FF.Res
{
    /// <summary>
    /// Adds no fields; only the reward results from the base type are returned.
    /// </summary>
    [System.Serializable]
    public class ColBookTakeUnitOpenReward : FuncResWithAddValuRes
    {
    }
}
