/*
 * Account management menu whose buttons open the connect or load screens from "ui_optionmenu". The
 * close button and the Android back button both close this menu.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI
{
    /// <summary>
    /// 계정 관리 화면
    /// </summary>
    public class OptionAccountManage : T2MenuUI
    {
        public void OnClickConnectButton()
        {
            FF.UIOpener.OpenMenuUI("ui_optionmenu", "OptionAMConnect");
        }

        public void OnClickLoadButton()
        {
            FF.UIOpener.OpenMenuUI("ui_optionmenu", "OptionAMLoad");
        }

        public void OnClickCloseButton()
        {
            Close();
        }

        public override void OnAndroidBackButton()
        {
            OnClickCloseButton();
        }
    }
}
