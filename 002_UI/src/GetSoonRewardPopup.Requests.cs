using FENVOLIA.Backend;

public partial class GetSoonRewardPopup
{
    private const string API_COMMAND_FIELD_GET_FREE_IDLE_STACK_INFO = "field/getFreeIdleStackInfo";

    /// <summary>
    /// Brings the quick idle reward counts up to date from the server, then runs onUpdated
    /// whatever the reply.
    /// </summary>
    private void UpdateIdleBattleRewardInfo(System.Action onUpdated)
    {
        s_kServer.CallSeqNoAPI(API_COMMAND_FIELD_GET_FREE_IDLE_STACK_INFO, new FF.Param.FieldGetFreeIdleStackInfo(), l3FuncRes =>
        {
            if (l3FuncRes.IsOK())
            {
                var res = FuncHelper.FuncResFromL3Res<FF.Res.FieldGetFreeIdleStackInfo>(l3FuncRes);
                // the counts and time Setup shows are the answer's quick stack
                Contexts.World.ApplyQuickStackUpdate(res.getFreeIdleStack);
                Contexts.World.ApplyChanges(res);
            }

            onUpdated?.Invoke();
        });
    }
}
