/*
 * Shows the mail panel on the board, then runs the base Proceed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;
using UnityEngine.UI;

namespace FF.Tutorial.TutorialSections.Tut002
{
    public class ShowMailBoxSection : M3TutorialSection
    {
        public override void Proceed()
        {
            GameObject target = FindGameObject("BattleSceneUI/GameObject/ValuBoard/Board/Mail/NormalPanel/Mail/Panel");
            // If the panel is missing, base.Proceed is not called and the section stops here.
            if (target == null)
            {
                return;
            }
            target.SetActive(true);
            base.Proceed();
            
        }
    }
}
