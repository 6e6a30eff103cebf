/*
 * While ChangeAccountIconPopup is visible, this step shows TTEXT_03_03 with no pointer and no
 * touch wait. Hiding removes the text box.
 */
using UI;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.UserInfo
{
    public class Tutsc_03_03 : GuideStep
    {
        internal override bool IsStepReady()
        {
            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<ChangeAccountIconPopup>())
            {
                return false;
            }
            return true;
        }

        protected override void ShowGuide()
        {
            ShowGuideTextBox("TTEXT_03_03", loopCount: 0.5f);
        }

        protected override void HideGuide()
        {
            HideGuideTextBox();
        }
    }
}
