/*
 * Sends the stop-account request; when its callback runs, a localized OK-only system popup is
 * shown, and confirming it reboots the game.
 */
using FF;

namespace UI
{
    public class AccountStopCheckPopup : T2MenuUI
    {
        public override void OnAndroidBackButton()
        {
            Close();
        }

        public void OnClickStopAccount()
        {
            Contexts.World.CallStopAccount(delegate
            {
                string title = Contexts.Meta.TextService.Get("PopUp_Account");
                string message = Contexts.Meta.TextService.Get("PopUp_Secession_Text_05");
                SystemPopup.Instance.Open(title, message, MsgPopup.ButtonFlag.OK, delegate
                {
                    UIBattle.Instance.RebootGame();
                });
            });
        }
    } // AccountStopCheckPopup
}
