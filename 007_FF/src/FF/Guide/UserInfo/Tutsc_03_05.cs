/*
 * While OptionChangeNickname is visible and no edit has been seen yet, this step points at the
 * nickname input field and shows TTEXT_03_05. A one-shot listener on the field records the first
 * edit.
 */
using UI;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.UserInfo
{
    public class Tutsc_03_05 : GuideStep
    {
        /// <summary>
        /// Set by the listener on the first text change. Once it is true, this instance never
        /// becomes ready again.
        /// </summary>
        protected bool isNicknameChanged;

        internal override bool IsStepReady()
        {
            if (isNicknameChanged)
            {
                return false;
            }

            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<OptionChangeNickname>())
            {
                return false;
            }

            return true;
        }

        protected override void ShowGuide()
        {
            var optionChangeNickname = UIRoot.GetComponentInChildren<OptionChangeNickname>();

            var inputField = optionChangeNickname.NicknameInputField;
            inputField.onValueChanged.AddListener(OnValueChanged);
            void OnValueChanged(string value)
            {
                // The handler unsubscribes on its first call, so a single edit sets the flag and
                // later edits do nothing.
                inputField.onValueChanged.RemoveListener(OnValueChanged);
                isNicknameChanged = true;
            }

            ShowPointer(inputField.gameObject, new Vector3(0, 0, 45));
            ShowGuideTextBox("TTEXT_03_05", loopCount: 0.8f);
        }

        protected override void HideGuide()
        {
            HidePointer();
            HideGuideTextBox();
        }
    }
}
