using FENVOLIA.Backend;
using FF.Res;

public partial class UIIdleBattleRewardPopup
{
    /// <summary>
    /// Brings the idle stack up to date from the server, then runs onUpdated whatever the reply.
    /// </summary>
    private void UpdateIdleBattleRewardInfo(System.Action onUpdated)
    {
        s_kServer.CallSeqNoAPI(API_COMMAND_FIELD_UPDATE_IDLE_STACK, new FF.Param.FieldUpdateIdleStack(), l3FuncRes =>
        {
            if (l3FuncRes.IsOK())
            {
                var res = FuncHelper.FuncResFromL3Res<FieldUpdateIdleStack>(l3FuncRes);
                Contexts.World.ApplyChanges(res);
                Contexts.World.ApplyIdleStackUpdate(res.idleStackUpdate);
            }

            onUpdated?.Invoke();
        });
    }

    /// <summary>
    /// The take button: claims the stacked idle reward, once per opening of the popup.
    /// </summary>
    public void OnClickRewardTakeButton()
    {
        if (!m_bHasIdleBattleReward || m_bIsClickGetRewardButton)
        {
            return;
        }

        m_bIsClickGetRewardButton = true;
        s_kServer.CallSeqNoAPI(API_COMMAND_FIELD_TAKE_IDLE_STACK, new FF.Param.FieldTakeIdleStack(), OnResponseTakeIdleStack);
    }
}
