/*
 * Third assault step, ready after Tutsc_17_02 while AssaultDungeonPopup is visible. It only points
 * at the popup's combination button, with no text box, so hiding it removes just the pointer.
 */
using UI;

namespace FF.Guide.Assault.Steps
{
    public class Tutsc_17_03 : GuideStep
    {
        internal override bool IsStepReady()
        {
            if (!Contexts.World.IsTutoGuideStepDone("AssaultGuide", "Tutsc_17_02"))
            {
                return false;
            }

            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<AssaultDungeonPopup>())
            {
                return false;
            }

            return true;
        }
        
        protected override void ShowGuide()
        {
            UnityEngine.Transform combinationTransform = UIRoot.transform.Find("MenuWinBase/AssaultDungeonPopup/Main/Btn_Combination");
            ShowPointer(combinationTransform.gameObject, new UnityEngine.Vector3(0f, 0f, 45f));
        }

        protected override void HideGuide()
        {
            HidePointer();
        }
    }
}
