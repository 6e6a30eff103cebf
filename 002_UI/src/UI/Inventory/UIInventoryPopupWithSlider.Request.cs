using FENVOLIA.Backend;
using FF;
using FF.Res;

namespace UI.Inventory
{
    public abstract partial class UIInventoryPopupWithSlider
    {
        /// <summary>
        /// Sends the use request of this popup's item. While it is on its way the loading window
        /// (strLoadingID) covers the screen and the slider is blocked; on success the changes are
        /// applied, this popup closes and the gained values are shown.
        /// </summary>
        protected void OpenResultPopup<T_FUNCPARAM>(string strLoadingID, string strApiCommand, T_FUNCPARAM param) where T_FUNCPARAM : FuncParam
        {
            UIOpener.OpenLoadingUI(strLoadingID);
            SetBlockSlider(true);

            Contexts.Start.Server.CallSeqNoAPI<T_FUNCPARAM>(strApiCommand, param, l3FuncRes =>
            {
                UIOpener.CloseLoadingUI(strLoadingID);
                var res = FuncHelper.FuncResFromL3Res<FuncResWithAddValuRes>(l3FuncRes);
                if (!res.IsOK)
                {
                    if (this != null)
                    {
                        SetBlockSlider(false);
                    }
                    UIOpener.OpenToastMessage("TOASTMSG_CAN_NOT_USE");
                    return;
                }

                Contexts.World.ApplyChanges(res);
                if (this != null)
                {
                    Close();
                }
                UIOpener.OpenCommonValuPopupUI(res.addValuResults);
            }, strJsError =>
            {
                UIOpener.CloseLoadingUI(strLoadingID);
                if (this != null)
                {
                    SetBlockSlider(false);
                }
            });
        }
    }
}
