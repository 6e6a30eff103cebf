/*
 * Guides the player to add the unit whose id equals the DEFAULT_UNIT_3 constant to the party on
 * the ManageParty screen. Readiness needs all of the following: area-wave (1, 2), at most two
 * MainBattle members, a visible ManageParty window, and that unit absent from the member cards but
 * present among the selectable cards. ShowGuide then points at the matching selectable card.
 */
using GameEnums;
using UI.ManageParty;
using UI.UnitCard;
using UnityEngine;

namespace FF.Guide.FieldParty {
    public class Step03_YoungCardOnManageParty : GuideStep {

        protected override void HideGuide() {
            HidePointer();
        }

        protected override void ShowGuide() {
            var manageParty = UIRoot.GetComponentInChildren<ManageParty>();

            // pointer on young
            var younger = Contexts.GetConstant<string>("DEFAULT_UNIT_3");
            // IsStepReady already required a matching selectable card, so this search is expected
            // to find one.
            GameObject youngerCard = null;
            var availableUnitCards = manageParty.GetUnitCardGrid().GetUnitCards();
            foreach (var card in availableUnitCards) {
                if (card.GetUnitData().id == younger) {
                    youngerCard = card.gameObject;
                    break;
                }
            }
            
            ShowPointer(youngerCard);
        }

        internal override bool IsStepReady() {
            if (!Contexts.World.IsFieldInAreaWave(1, 2)) {
                return false;
            }

            var memberCount = Contexts.World.GetUserParty(PartyType.MainBattle).GetPartyUnitCount();
            // With three or more members the step is not ready, whatever the cards show.
            if (memberCount > 2) {
                return false;
            }


            if (!ViewCtx.GetBattleUI().IsWindowOfTypeVisible<ManageParty>()) {
                return false;
            }

            // check in member
            var younger = Contexts.GetConstant<string>("DEFAULT_UNIT_3");
            var manageParty = UIRoot.GetComponentInChildren<ManageParty>();
            var memberCards = manageParty.GetMemberUnitCards();
            // If the unit is already a member there is nothing to add, so the step reports not
            // ready.
            foreach (var card in memberCards) {
                if (card.GetUnitData().id == younger) {
                    return false;
                }
            }

            var choiceCards = manageParty.GetUnitCardGrid().GetUnitCards();
            foreach (var card in choiceCards) {
                if (card.GetUnitData().id == younger) {
                    return true;
                }
            }

            return false;
        }
    }
}
