/*
 * While OptionChangeNickname is visible and its text is not the current nickname, this step points
 * at the submit button.
 */
using UI;
using UnityEngine;

namespace FF.Guide.UserInfo
{
    public class Tutsc_03_06 : GuideStep
    {
        internal override bool IsStepReady()
        {
            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<OptionChangeNickname>())
            {
                return false;
            }

            var optionChangeNickname = UIRoot.GetComponentInChildren<OptionChangeNickname>();

            // 닉네임이 변경 되지 않은 상태
            if (!string.IsNullOrEmpty(optionChangeNickname.InputField.text) &&
                Contexts.World.GetUserSelfNickname() == optionChangeNickname.InputField.text)
            {
                return false;
            }

            return true;
        }

        protected override void ShowGuide()
        {
            var optionChangeNickname = UIRoot.GetComponentInChildren<OptionChangeNickname>();
            ShowPointer(optionChangeNickname.SubmitButton.gameObject, new Vector3(0, 0, 45));
        }

        protected override void HideGuide()
        {
            HidePointer();
        }
    }
}
