/*
 * Makes the player add the unit whose id is the DEFAULT_UNIT_3 constant to the party. The
 * coroutine finds the ManageParty UI and locates that unit's card slot in the grid. It lifts the
 * slot onto TargetBoard, plays a touch pointer on it, and then polls every frame until a member
 * slot holds that unit. The slot's original parent is restored by the card's click handler or
 * after the poll ends, and then the proceed event is raised.
 */
using System;
using System.Collections;
using System.Linq;
using UI.ManageParty;
using UI.UnitCard;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Tutorial.TutorialSections.Tut001B
{
    public class AddPartyMemberSection : TutorialSection
    {
        public GameObject TargetBoard;
        public GameObject Pointer;
        public Animator PointerAnimator;

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
            
            // The pointer stays hidden from Init until the target slot has been found and the
            // pointer is moved onto it.
            Pointer.SetActive(false);
        }
        
        public override void Proceed()
        {
            StartCoroutine(ProceedAsync());
        }
        
        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
        
        private IEnumerator ProceedAsync()
        { 
            var path = "BattleSceneUI/MenuWinBase/ManageParty";
            var root = _toolkit.GetUIRoot().transform.Find(path);
            if (root == null)
            {
                TriggerAbortedEvent("Failed to find object. Check below path.\n" + path, @"C:\work\mh_client\Assets\Scripts\Tutorial\TutorialSections\Tut001B\AddPartyMemberSection.cs", 42);
                yield break;
            }

            var ui = root.GetComponent<UI.ManageParty.ManageParty>();
            if (ui == null)
            {
                TriggerAbortedEvent("Cannot find ManageParty component. Check below path.\n" + path, @"C:\work\mh_client\Assets\Scripts\Tutorial\TutorialSections\Tut001B\AddPartyMemberSection.cs", 49);
                yield break;
            }

            var cells = ui.UnitCardSlotGrid;
            var defUnitThreeId = Contexts.GetConstant<string>("DEFAULT_UNIT_3");

            UI.Boutique.UnitCardSlot target = null;
            // The first grid cell whose card has the constant's id is taken, and the remaining
            // cells are not checked.
            foreach(var item in cells.GetCells())
            {
                if(item.Value.GetUnitCard().GetUnitData().id == defUnitThreeId)
                {
                    target = item.Value;
                    break;
                }
            }

            if (target == null)
            {
                TriggerAbortedEvent("Failed to find YOUNG_CLASSIC unit card.", @"C:\work\mh_client\Assets\Scripts\Tutorial\TutorialSections\Tut001B\AddPartyMemberSection.cs", 70);
                yield break;
            }

            // The original parent is saved so the slot can go back to the grid. Passing true keeps
            // the slot's world position while it is parented under TargetBoard.
            var oldParent = target.transform.parent;
            target.transform.SetParent(TargetBoard.transform, true);

            // A local function lets the handler capture target and oldParent. It removes itself,
            // so it runs at most once per subscription.
            void OnUnitCardClicked(UI.UnitCard.UnitCard card)
            {
                target.GetUnitCard().ClickEvent.RemoveListener(OnUnitCardClicked);
                target.transform.SetParent(oldParent.transform, true);
            }
            
            target.GetUnitCard().ClickEvent.AddListener(OnUnitCardClicked);

            Pointer.SetActive(true);
            Pointer.transform.position = target.transform.position;
            PointerAnimator.SetTrigger("Touch");

            // Every member slot is checked each frame; null cards and cards without data are
            // skipped. The loop ends as soon as one slot holds the unit, whether or not the card
            // was clicked.
            while (true)
            {
                var isTargetUnitAdded = false;
                foreach (var item in ui.MemberUnitCardSlots)
                {
                    var card = item.GetUnitCard();
                    if (card != null && card.GetUnitData() != null && card.GetUnitData().id == defUnitThreeId)
                    {
                        isTargetUnitAdded = true;
                        break;
                    }
                }

                if (isTargetUnitAdded)
                {
                    break;
                }

                yield return null;
            }

            // The unit may have joined without the click, so the card is put back here as well.
            target.GetUnitCard().ClickEvent.RemoveListener(OnUnitCardClicked);
            target.transform.SetParent(oldParent.transform, true);
            
            // The pointer is hidden before proceeding, because the next section starts from the
            // proceed event.
            Pointer.SetActive(false);
            
            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }
    }
}
