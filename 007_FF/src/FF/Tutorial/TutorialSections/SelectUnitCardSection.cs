/*
 * Points the player at one unit card in the boutique inventory and advances when that card is
 * clicked. Proceed finds the inventory under a fixed path below the UI root and takes the first
 * slot whose card's unit id equals TargetUnitID. It moves that slot under TargetBoard and plays
 * the pointer's Touch animation over it. Each missing piece aborts the tutorial with a message.
 * The click handler puts the slot back under its old parent and raises the proceed event.
 */
using System;
using System.Linq;
using UI;
using UI.Boutique;
using UI.UnitCard;
using UnityEngine;

namespace FF.Tutorial.TutorialSections
{
    public class SelectUnitCardSection : TutorialSection
    {
        public GameObject TargetBoard;
        public GameObject Pointer;
        public Animator PointerAnimator;
        public string TargetUnitID;

        public override void Proceed()
        {
            var targetGameObjectPath = "BattleSceneUI/MainBase/SafeAreaPanel1/Contents/Tabs/BoutiqueInven";
            var targetGameObject = _toolkit.GetUIRoot().transform.Find(targetGameObjectPath);

            if (targetGameObject == null)
            {
                TriggerAbortedEvent("Failed to find object. Check below path.\n" + targetGameObjectPath);
                return;
            }

            var target = targetGameObject.GetComponent<BoutiqueInventory>();
            if (target == null)
            {
                TriggerAbortedEvent("Cannot find BoutiqueInventory component. Check below path.\n" 
                    + targetGameObjectPath);
                return;
            }

            var slotGrid = target.SlotGrid;

            // Find target unit card
            UI.Boutique.UnitCardSlot targetSlot = null;
            foreach (var cell in slotGrid.GetCells())
            {
                if (cell.Value.GetUnitCard().GetUnitData().id == TargetUnitID)
                {
                    targetSlot = cell.Value;
                    break;
                }
            }

            if (targetSlot == null)
            {
                TriggerAbortedEvent("Failed to find target unit card.\nTargetUnitID : " + TargetUnitID);
                return;
            }

            // Set parent target board
            var oldParent = targetSlot.transform.parent;
            // worldPositionStays is true, so the slot keeps its on-screen position under
            // TargetBoard and the pointer placed next lands on it.
            targetSlot.transform.SetParent(TargetBoard.transform, true);
            targetSlot.GetUnitCard().ClickEvent.AddListener(HandleClickEvent);

            // Activate pointer animation
            Pointer.SetActive(true);
            Pointer.transform.position = targetSlot.transform.position;
            PointerAnimator.SetTrigger("Touch");

            void HandleClickEvent(UnitCard card)
            {
                // The listener is removed first, so only the first click is handled and later
                // clicks on the card no longer reach this section.
                targetSlot.GetUnitCard().ClickEvent.RemoveListener(HandleClickEvent);
                targetSlot.transform.SetParent(oldParent.transform, true);
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
            }
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
