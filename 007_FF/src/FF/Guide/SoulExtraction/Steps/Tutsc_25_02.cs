/*
 * Second soul-extraction step. After Tutsc_25_01 is recorded done and while the Hall window is
 * visible, it points at the Necromantic tab button until the Necromantic tab list entry becomes
 * active. It shows no text box.
 */
using UI;
using UnityEngine;

namespace FF.Guide.SoulExtraction.Steps
{
    public class Tutsc_25_02 : GuideStep
    {
        protected override void HideGuide()
        {
            HidePointer();
        }

        protected override void ShowGuide()
        {
            var target = UIRoot.transform.Find("MenuWinBase/Hall/MainPanel/TabMenu/TabBtn/Necromantic");
            ShowPointer(target.gameObject, new Vector3(0, 0, -135));
        }

        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone(nameof(SoulExtractionGuide), nameof(Tutsc_25_01)))
            {
                return false;
            }

            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<Hall>())
            {
                return false;
            }

            // Readiness ends once the TabList/Necromantic object is active. The pointer sits on
            // the TabBtn/Necromantic path, which is a different object.
            if (UIRoot.transform.Find("MenuWinBase/Hall/MainPanel/TabList/Necromantic").gameObject.activeSelf)
            {
                return false;
            }

            return true;
        }
    }
}
