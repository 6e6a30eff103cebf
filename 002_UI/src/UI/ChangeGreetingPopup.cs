/*
 * Edits the player's greeting. Start creates the blocked-word checker and loads the current
 * greeting into the field. Each edit is cut to ACCOUNT_GREETING_MAX_LENGTH and checked again, and
 * the change button goes dark while the text has a blocked word or is too long. A click on a
 * Normal button sends the text to the server and, on success, applies the changes, stores the
 * greeting locally and closes. _newGreeting carries the text between these steps.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Utilities;
using Entitas;
using UI.ButtonComponents;
using FENVOLIA.Backend;

namespace UI
{
    using DarkableButtonComponents = global::ButtonComponents.DarkableButtonComponents;

    public class ChangeGreetingPopup : T2MenuUI
    {
        public InputField GreetingInputField;
        public DarkableButton ChangeBtn;
        /// <summary>
        /// Created and initialised in Start; UpdateButton calls it, so it must exist before any
        /// edit is checked.
        /// </summary>
        private BlockedWorldHelper _blockedWordHelper;

        private string _newGreeting;

        public override void OnAndroidBackButton()
        {
            Close();
        }

        protected override void Start()
        {
            base.Start();

            _blockedWordHelper = BlockedWorldHelper.Create(Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix);
            _blockedWordHelper.Init();

            var userE = Contexts.World.GetUserSelf();
            // The field and _newGreeting both start from the stored greeting, so sending without
            // edits sends the same text.
            GreetingInputField.text = _newGreeting = userE.worldUserGreeting.Value;

            UpdateButton();
        }

        public void OnValuChangedGreetingInputField(string value)
        {
            // Example: with a limit of 20, a 25-character paste keeps its first 20 characters and
            // writes them back to the field, while text of 20 or fewer characters is kept as is.
            int length = Contexts.GetConstant<int>("ACCOUNT_GREETING_MAX_LENGTH");
            if (value.Length > length)
            {
                _newGreeting = value.Substring(0, System.Math.Min(value.Length, length));
                GreetingInputField.text = _newGreeting;
            }
            else
            {
                _newGreeting = value;
            }

            UpdateButton();
        }

        /// <summary>
        /// Sends the typed greeting (player/setGreeting) unless the button is dark; on the answer it is the player's greeting and the popup closes.
        /// </summary>
        public void OnClickChangeButton()
        {
            if (ChangeBtn.State == DarkableButtonComponents.ButtonState.Dark)
                return;
            // The text is captured before the call, so the callback stores exactly what was sent
            // even if the field changes while waiting.
            string greeting = _newGreeting;
            FF.UIOpener.OpenLoadingUI("player/setGreeting");
            Contexts.Start.Server.CallSeqNoAPI("player/setGreeting", new FF.Param.PlayerSetGreeting { greeting = greeting }, l3FuncRes =>
            {
                FF.UIOpener.CloseLoadingUI("player/setGreeting");
                var res = l3FuncRes.FuncResFromL3Res<FF.FuncResBase>();
                // On failure the loading UI is already closed, but the popup stays open and the
                // stored greeting is unchanged.
                if (!res.IsOK)
                    return;
                Contexts.World.ApplyChanges(res);
                // The local greeting is set from the sent text after ApplyChanges, not read from
                // the response.
                Contexts.World.GetUserSelf().ReplaceWorldUserGreeting(greeting);
                Close();
            });
        }

        /// <summary>
        /// Checks run in order: blocked word first, then length; only text that passes both leaves
        /// the button Normal.
        /// </summary>
        private void UpdateButton()
        {
            if (_blockedWordHelper.IsBlockedWord(_newGreeting))
            {
                ChangeBtn.SetButtonState(DarkableButtonComponents.ButtonState.Dark);
                return;
            }

            int length = Contexts.GetConstant<int>("ACCOUNT_GREETING_MAX_LENGTH");
            if (_newGreeting.Length > length)
            {
                ChangeBtn.SetButtonState(DarkableButtonComponents.ButtonState.Dark);
                return;
            }

            ChangeBtn.SetButtonState(DarkableButtonComponents.ButtonState.Normal);
        }

        private void Update()
        {
            // Checked every frame: the placeholder is shown only while the field has no focus.
            GreetingInputField.placeholder.gameObject.SetActive(!GreetingInputField.isFocused);
        }
    }
}
