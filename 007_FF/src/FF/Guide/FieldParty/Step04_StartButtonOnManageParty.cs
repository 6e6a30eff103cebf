/*
 * Points at the ManageParty screen's TabMenu/TabBtn/Btn_Enter while the world is in area-wave (1,
 * 2) and ManageParty is visible. It becomes ready only once the DEFAULT_UNIT_3 unit sits among the
 * member cards. That is the same member check that blocks Step03, so this step takes over once the
 * unit has been added.
 */
using UI;
using UI.ManageParty;
using UnityEngine;

namespace FF.Guide.FieldParty {
    public class Step04_StartButtonOnManageParty : GuideStep {

        protected override void HideGuide() {
            HidePointer();
        }

        protected override void ShowGuide() {
            ShowPointer(UIRoot.GetComponentInChildren<ManageParty>().FindDeepChild("TabMenu/TabBtn/Btn_Enter"));
        }

        internal override bool IsStepReady() {
            if (!Contexts.World.IsFieldInAreaWave(1, 2)) {
                return false;
            }

            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<ManageParty>()) {
                return false;
            }
            
            // check in member
            var younger = Contexts.GetConstant<string>("DEFAULT_UNIT_3");
            var manageParty = UIRoot.GetComponentInChildren<ManageParty>();
            var memberCards = manageParty.GetMemberUnitCards();
            foreach (var card in memberCards) {
                if (card.GetUnitData().id == younger) {
                    return true;
                }
            }

            return false;
        }
    }
}
