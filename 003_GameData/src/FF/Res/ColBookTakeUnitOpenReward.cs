namespace FF.Res
{
    /// <summary>
    /// Adds no fields; only the reward results from the base type are returned.
    /// </summary>
    [System.Serializable]
    public class ColBookTakeUnitOpenReward : FuncResWithAddValuRes
    {
        /// <summary>
        /// Sends "colbook/takeUnitOpenReward" for the unit under the loading UI of the same name;
        /// the callback closes it.
        /// </summary>
        public static void Request(FENVOLIA.Backend.L2CBFunc cb, string unitID)
        {
            UIOpener.OpenLoadingUI("colbook/takeUnitOpenReward");
            Contexts.Start.Server.CallSeqNoAPI("colbook/takeUnitOpenReward", new FF.Param.ColBookTakeUnitOpenReward() { unitID = unitID }, cb);
        }
    }
}
