/*
 * Points the player at a card in the party screen's grid to add as a member, and repeats while an
 * active member slot is empty. ProceedAsync looks for a grid unit whose family name and entity ID
 * match no current member. It focuses that unit, lifts its cell onto TargetBoard and shows the
 * pointer. Clicking the card returns the cell to its place and reruns the check. The section
 * proceeds once no active slot is free or no such unit exists.
 */
using System;
using System.Collections;
using System.Linq;
using UI;
using UI.ManageParty;
using UI.Boutique;
using UnityEngine;

namespace FF.Tutorial.TutorialSections.Tut012
{
    public class SelectNewMemberSection : TutorialSection
    {
        public string ManagePartyPath = "BattleSceneUI/MenuWinBase/ManageParty";

        public GameObject TargetBoard;

        public GameObject Pointer;
        public Animator PointerAnimator;

        override public void Proceed()
        {
            this.StartCoroutine(ProceedAsync());
        }

        IEnumerator ProceedAsync()
        {
            yield return null;

            var root = this._toolkit.GetUIRoot().transform;
            var manageParty = root.Find(this.ManagePartyPath);

            var party = manageParty.GetComponent<ManageParty>();
            // Only active slots count, both as free space and as current members.
            var spareCells = party.MemberUnitCardSlots.Where(slot => slot.gameObject.activeSelf);

            var hasSpace = false;
            foreach(var cell in spareCells)
            {
                if (cell.GetUnitCard() == null)
                {
                    hasSpace = true;
                    break;
                }
            }

            if (!hasSpace)
            {
                this.TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
                yield break;
            }

            // 控えのユニットでパーティ編成にいないユニットを探す
            var memberUnitIDs = spareCells
                .Where(item => item.GetUnitCard() != null)
                .Select(item => item.GetUnitCard().GetUnitEntity());

            // These queries are lazy, so each Contains call in the loop below reads the slots
            // again at that moment.
            var memberUnitEIDs = memberUnitIDs.Select(item => item.id.Value);
            var memberUnitFamilyNames = memberUnitIDs.Select(item => item.worldGDUnit.GDUnit.FamilyName);
            WorldEntity targetUnitE = null;
            foreach(var eid in party.UnitCardSlotGrid.GetUnitEids())
            {
                var card = Contexts.World.GetEntityWithId(eid);
                // A unit is skipped when any member shares its family name, even if it is a
                // different entity. Example: with one member of family X, every X card in the grid
                // is passed over.
                if (memberUnitFamilyNames.Contains(card.worldGDUnit.GDUnit.FamilyName)) continue;
                if (memberUnitEIDs.Contains(card.id.Value)) continue;

                targetUnitE = card;
                break;
            }

            if (targetUnitE == null)
            {
                this.TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
                yield break;
            }

            // The cell lookup below runs one frame after the focus call.
            party.FocusUnitCard(targetUnitE.id.Value);

            yield return null;

            // Cells are matched by the entity ID of the card they hold.
            var targetCell = party.UnitCardSlotGrid.GetCells()
                .Where(item => item.Value.GetUnitCard() != null && item.Value.GetUnitCard().GetUnitEntity().id.Value == targetUnitE.id.Value)
                .Select(item => item.Value)
                .FirstOrDefault();

            var unitCard = targetCell.GetUnitCard();
            var oldParent = targetCell.transform.parent;
            // worldPositionStays true keeps the cell where it is on screen while it moves under
            // TargetBoard. oldParent is kept so the click handler can put it back.
            targetCell.transform.SetParent(this.TargetBoard.transform, true);

            this.Pointer.SetActive(true);
            this.Pointer.transform.position = unitCard.transform.position;
            this.PointerAnimator.SetTrigger("Touch");

            // Declared as null first so the lambda can refer to itself and remove its own
            // listener, which makes it fire once.
            UnityEngine.Events.UnityAction<UI.UnitCard.UnitCard> onClick = null;
            onClick = (card) =>
            {
                unitCard.ClickEvent.RemoveListener(onClick);
                targetCell.transform.SetParent(oldParent);

                // Each click restarts the whole check, so the loop continues until one of the
                // early exits proceeds.
                this.StartCoroutine(ProceedAsync());
            };
            unitCard.ClickEvent.AddListener(onClick);
        }

        override protected TutorialSection GetNextTutorialSection()
        {
            return this.NextTutorialSections.LastOrDefault();
        }
    }
}
