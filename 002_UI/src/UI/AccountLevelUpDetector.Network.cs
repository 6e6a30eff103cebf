namespace UI
{
    /// <summary>
    /// True while the game server has no sequenced request waiting for its answer.
    /// </summary>
    public partial class AccountLevelUpDetector
    {
        private bool NotPendingNetwork()
        {
            return Contexts.Start.Server.IsPendingSeqNoResp() == false;
        }
    }
}
