using FENVOLIA.Backend;

public partial class GetSoonRewardPopup
{
    private const string API_COMMAND_FIELD_GET_FREE_IDLE_STACK_INFO = "field/getFreeIdleStackInfo";
    private const string API_COMMAND_FIELD_TAKE_QUICK_STACK = "field/takeQuickStack";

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

    /// <summary>
    /// The free and paid take buttons: takes the quick reward, free while free uses remain (category 0), else paid
    /// (category 1); OnUpdateIdleBattleRewardInfo applies the answer. Short of the paid take's diamonds, the lack popup
    /// (its button closes this one for the shop's jewel tab, as the market's reroll does) and nothing sent.
    /// </summary>
    public void OnClickTakeButton()
    {
        if (freeCount <= 0 && Contexts.World.GetValuBoardCurrencyAmount(GameEnums.EValuBoardCurrencyType.DIAMOND) < Contexts.World.worldIdleStackDiamondNum.Value)
        {
            FF.UIOpener.OpenMessageBox("POPUP_LACK_DIA_TITLE", "POPUP_LACK_DIA_DESC", UI.MsgPopup.ButtonFlag.OK, () =>
            {
                Close();
                FF.UITempNavigator.Shortcut_ShopJewelTab();
            }, go => go.GetComponent<UI.MsgPopup>().SetButtonText(UI.MsgPopup.ButtonFlag.OK, "INAPPSHOP_BTN_HOTLINK"));
            return;
        }
        FF.UIOpener.OpenLoadingUI(API_COMMAND_FIELD_TAKE_QUICK_STACK);
        s_kServer.CallSeqNoAPI(API_COMMAND_FIELD_TAKE_QUICK_STACK, new FF.Param.FieldTakeQuickStack { category = freeCount > 0 ? 0 : 1 }, l3FuncRes =>
        {
            FF.UIOpener.CloseLoadingUI(API_COMMAND_FIELD_TAKE_QUICK_STACK);
            OnUpdateIdleBattleRewardInfo(l3FuncRes);
        }, strJsError => FF.UIOpener.CloseLoadingUI(API_COMMAND_FIELD_TAKE_QUICK_STACK));
    }
}
