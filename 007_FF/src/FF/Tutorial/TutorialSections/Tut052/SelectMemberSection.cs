/*
 * Guides the player to pick one unit of grade TargetUnitGrade in the party management screen. The
 * coroutine reads the active member slots and takes the first grid unit of that grade that is not
 * already in the party. It aborts if there is no such unit, or if the party has neither an empty
 * active slot nor a unit of the same family. Otherwise it lifts that unit's grid cell onto
 * TargetBoard and shows an animated pointer on it. It proceeds when the card is clicked, choosing
 * the next section by whether a same-family unit was present.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using GameEnums;
using UI.Boutique;
using UI.ManageParty;
using UI.UnitCard;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace FF.Tutorial.TutorialSections.Tut052
{
    public class SelectMemberSection : TutorialSection
    {
        /// <summary>
        /// Board the target cell is moved under while the pointer is shown; the click handler puts
        /// the cell back under its old parent.
        /// </summary>
        public GameObject TargetBoard;
        public GameObject Pointer;
        public Animator PointerAnimator;

        public GradeName TargetUnitGrade;
        
        public string ManagePartyPath = "BattleSceneUI/MenuWinBase/ManageParty";
        TutorialSection _nextTutorialSection;

        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }

        IEnumerator ProceedAsync()
        {
            var managePartyUI = _toolkit.GetUIRoot().transform.Find(ManagePartyPath)
                .GetComponent<ManageParty>();

            //If there is empty slot OR target unit is already in mamageParty
            var activeMemberSlots = managePartyUI.MemberUnitCardSlots
                .Where(slot => slot.gameObject.activeSelf);
            // These queries are deferred, so each Contains or enumeration below reads the slots
            // again at that moment.
            var managePartyUnitEs = activeMemberSlots
                .Where(item => item.GetUnitCard() != null)
                .Select(item => item.GetUnitCard().GetUnitEntity());
            var managePartyUnitIds = managePartyUnitEs
                .Select(item => item.id.Value);
            var managePartyFamilyNames = managePartyUnitEs
                .Select(item => item.worldGDUnit.GDUnit.FamilyName);

            WorldEntity targetUnitE = null;

            //Get Target Unit
            foreach (var unitId in managePartyUI.UnitCardSlotGrid.GetUnitEids())
            {
                var unitE = Contexts.World.GetEntityWithId(unitId);
                // Only the first matching unit is taken: with two units of the target grade
                // outside the party, the one GetUnitEids yields first wins.
                if (unitE.worldGDUnit.GDUnit.GradeName == TargetUnitGrade && !managePartyUnitIds.Contains(unitE.id.Value))
                {
                    targetUnitE = unitE;
                    break;
                }
            }

            if (targetUnitE == null)
            {
                TriggerAbortedEvent($"There is no target grade({TargetUnitGrade}).");
                yield break;
            }

            bool isEmptySpaceExist = false;


            foreach(var slot in activeMemberSlots)
            {
                if (slot.GetUnitCard() == null)
                {
                    isEmptySpaceExist = true;
                    break;
                }
            }
            bool isUnitSameFamilyExist = managePartyFamilyNames.Contains(targetUnitE.worldGDUnit.GDUnit.FamilyName);

            // Either condition lets the tutorial go on: an empty active slot, or a party unit
            // whose family matches the target's.
            if (!isEmptySpaceExist && !isUnitSameFamilyExist)
            {
                TriggerAbortedEvent("There is no empty slot.");
                yield break;
            }

            managePartyUI.FocusUnitCard(targetUnitE.id.Value);

            // The cell lookup below runs one frame after FocusUnitCard.
            yield return null;

            var targetCell = managePartyUI.UnitCardSlotGrid.GetCells()
                .Where(item => item.Value.GetUnitCard() != null && item.Value.GetUnitCard().GetUnitEntity().id.Value == targetUnitE.id.Value)
                .Select(item => item.Value)
                .FirstOrDefault();
            var unitCard = targetCell.GetUnitCard();

            var oldParent = targetCell.transform.parent;
            // Passing true keeps the cell's world position while it moves under TargetBoard.
            targetCell.transform.SetParent(TargetBoard.transform, true);

            Pointer.SetActive(true);
            Pointer.transform.position = unitCard.transform.position;
            PointerAnimator.SetTrigger("Touch");

            unitCard.ClickEvent.AddListener(UnitCardClickEvent);

            // Index 0 when a same-family unit is in the party, otherwise index 1; this is set
            // before any click, so GetNextTutorialSection can return it when the proceed event
            // runs.
            _nextTutorialSection = NextTutorialSections[isUnitSameFamilyExist ? 0 : 1];

            // Removes itself, puts the cell back under its old parent and then proceeds; unitCard,
            // targetCell and oldParent are captured from this coroutine run.
            void UnitCardClickEvent(UnitCard card)
            {
                unitCard.ClickEvent.RemoveListener(UnitCardClickEvent);
                targetCell.transform.SetParent(oldParent);
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
            }
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return _nextTutorialSection;
        }
    }
}
