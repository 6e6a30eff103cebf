/*
 * After Tutsc_03_03 is recorded done and while OptionMenu is visible, this step points at the
 * menu's nickname text. It shows no text box.
 */
using UI;
using UnityEngine;

namespace FF.Guide.UserInfo
{
    public class Tutsc_03_04 : GuideStep
    {
        internal override bool IsStepReady()
        {
            // The guide id comes from Player.GetTutorialID() instead of a fixed name, so the
            // earlier step is looked up under whichever guide runs this step.
            if (!Contexts.World.IsTutoGuideStepDone(Player.GetTutorialID(), nameof(Tutsc_03_03)))
            {
                return false;
            }

            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<OptionMenu>())
            {
                return false;
            }

            return true;
        }

        protected override void ShowGuide()
        {
            var optionMenu = UIRoot.GetComponentInChildren<OptionMenu>();
            ShowPointer(optionMenu.NickNameText.gameObject, new Vector3(0, 0, 45));
        }

        protected override void HideGuide()
        {
            HidePointer();
        }
    }
}
