/*
 * Enables the stop button only while the typed text exactly matches a localized confirmation
 * phrase, and that same match is required before the check popup opens.
 */
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.UI;
using ButtonState = ButtonComponents.DarkableButtonComponents.ButtonState;

namespace UI
{
    public class AccountStopPopup : T2MenuUI
    {
        public InputField ifStopStr;
        public DarkableButton btnStop;
        private WorldEntity userE;
        
        public override void OnAndroidBackButton()
        {
            Close();
        }
        
        private void Update()
        {
            // Re-evaluated every frame, so the button darkens again as soon as the input stops
            // matching.
            if (IsCorrectStopStr())
            {
                btnStop.SetButtonState(ButtonState.Normal);
            }
            else
            {
                btnStop.SetButtonState(ButtonState.Dark);
            }
        }

        private bool IsCorrectStopStr()
        {
            string strStop = Contexts.Meta.TextService.Get("PopUp_Secession_Text_06");
            // Uses ordinal string equality, so case, spacing and any extra characters must match
            // exactly.
            if (strStop == ifStopStr.text)
            {
                return true;
            }

            return false;
        }

        public void OnClickStopAccount()
        {
            // The match is checked again here, so the check popup never opens without an exact
            // match, whatever the button's visual state.
            if (!IsCorrectStopStr())
            {
                return;
            }

            FF.UIOpener.OpenMenuUI("ui_optionmenu", "AccountStopCheckPopup");
        }
    } // AccountStopPopup
}
