/*
 * Guides the player to drag a member card from the party screen into the slots from index 6 on.
 * ProceedAsync points two target selectors at the source and destination slots and loops a pointer
 * animation between them. It also swaps in this section's CardDragArea, then polls every frame
 * until the source card turns up in any slot from 6 onward. Proceeding deactivates the selectors,
 * kills the animation and restores the saved drag area.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using UI.ManageParty;
using FF.Tutorial.TutorialSectionComponent;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSections.Tut012
{
    public class DragUnitCardSection : TutorialSection
    {
        /// <summary>
        /// Path under the UI root, used both at start and when restoring the drag area on proceed.
        /// </summary>
        public string ManagePartyPath = "BattleSceneUI/MenuWinBase/ManageParty";

        public GameObject Pointer;
        public GameObject PointerFx;

        public List<ManualTargetSelector> TargetSelectors;

        /// <summary>
        /// The looping pointer sequence, kept so it can be killed when the section proceeds.
        /// </summary>
        Sequence _animationTweener;
        /// <summary>
        /// The party screen's drag area from before the swap, written back in the proceed handler.
        /// </summary>
        GameObject _oldCardDragArea;
        public GameObject CardDragArea;

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
            this.ProceedNextTutorialSectionEvent += (object sender, EventArgs args) =>
            {
                // The drag area and tween are restored in finally, so this cleanup also runs when
                // deactivating a selector throws and the section aborts.
                try
                {
                    this.TargetSelectors.ForEach(item =>
                    {
                        item.Deactivate();
                    });
                }
                catch (Exception e)
                {
                    this.TriggerAbortedEvent(e.Message);
                    return;
                }
                finally
                {
                    if (_animationTweener != null)
                        _animationTweener.Kill();
                    this.GetManageParty(ManagePartyPath).CardDragArea = _oldCardDragArea;
                }
            };

            // Selectors are initialised here, before Proceed sets their targets and activates
            // them.
            this.TargetSelectors.ForEach(item =>
            {
                item.Init(toolkit);
            });
        }

        public override void Proceed()
        {
            this.StartCoroutine(ProceedAsync());
        }

        /// <summary>
        /// Returns null instead of throwing when the path is missing, so ProceedAsync can abort
        /// with a message.
        /// </summary>
        ManageParty GetManageParty(string path)
        {
            var root = _toolkit.GetUIRoot().transform;
            var manageParty = root.Find(path);
            if (manageParty == null)
            {
                return null;
            }
            return manageParty.GetComponent<ManageParty>();
        }

        public IEnumerator ProceedAsync()
        {
            var manageParty = this.GetManageParty(this.ManagePartyPath);
            if (manageParty == null)
            {
                this.TriggerAbortedEvent("Failed to find target. Check below path.\n" + this.ManagePartyPath);
                yield break;
            }

            UnitCardSlot srcSlot = null;
            UnitCardSlot dstSlot;

            // Scans member slots 4 down to 0 and stops at the first that holds a card, so the
            // highest-index filled slot is used. Example: cards in slots 0 to 2 give slot 2. If no
            // slot holds a card, srcSlot ends as slot 0.
            for (var i = 4; i >= 0; i--)
            {
                srcSlot = manageParty.MemberUnitCardSlots[i];

                var card = srcSlot.GetUnitCard();
                if (card != null)
                {
                    break;
                }
            }

            // The destination is slot 6, the same index from which the standby-deck sections
            // start.
            dstSlot = manageParty.MemberUnitCardSlots[6];


            this.ActivateTargetSelectors(srcSlot, dstSlot);
            this.PlayPointerAnimation(srcSlot, dstSlot);

            // Saved before the swap so the proceed handler can put it back.
            this._oldCardDragArea = manageParty.CardDragArea;
            manageParty.CardDragArea = this.CardDragArea;

            var srcUnitCard = srcSlot.GetUnitCard();
            // Uses the Unity instance ID so the same card object is recognised after it moves to
            // another slot.
            var srcUnitCardInstanceID = srcUnitCard.GetInstanceID();
            var isSrcCardMoved = false;
            while (!isSrcCardMoved)
            {
                // Checks every slot from index 6 to the end, so a drop into any of them counts,
                // not only slot 6.
                for (var i= 6; i < manageParty.MemberUnitCardSlots.Count; i++)
                {
                    var slot = manageParty.MemberUnitCardSlots[i];
                    
                    if (slot == null) continue;

                    var card = slot.GetUnitCard();
                    if (card == null) continue;

                    var cardInstanceID = card.GetInstanceID();
                    if (cardInstanceID == srcUnitCardInstanceID)
                    {
                        isSrcCardMoved = true;
                    }
                }
                // Waits one frame between scans; the section proceeds only after the card is
                // found.
                yield return null;
            }

            this.TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }

        private void PlayPointerAnimation(UnitCardSlot srcSlot, UnitCardSlot dstSlot)
        {
            var rt = srcSlot.GetComponent<RectTransform>();
            var corners = new Vector3[4];
            rt.GetWorldCorners(corners);
            // GetWorldCorners returns bottom-left, top-left, top-right, bottom-right. Averaging
            // top-left [1] and bottom-right [3] gives the slot's centre with z set to 0. Example:
            // corners (0,100) and (50,0) give (25,50).
            var start = new Vector3((corners[1].x + corners[3].x) * 0.5f, (corners[1].y + corners[3].y) * 0.5f, 0);

            var rt2 = dstSlot.GetComponent<RectTransform>();
            var corners2 = new Vector3[4];
            rt2.GetWorldCorners(corners2);
            var target = new Vector3((corners2[1].x + corners2[3].x) * 0.5f, (corners2[1].y + corners2[3].y) * 0.5f, 0);

            this.Pointer.transform.position = start;

            // Joined parts run together. The 1.7 s linear move and the FX blink (off, 0.07 s wait,
            // on, 1.56 s wait, off, 1.63 s in all) start at once. SetLoops(-1) on the whole
            // sequence repeats it until it is killed.
            this._animationTweener = DOTween.Sequence();

            // Move
            this._animationTweener.Join(
                this.Pointer.transform
                    .DOMove(target, 1.7f)
                    .SetEase(Ease.Linear));

            var fxAnimation = DOTween.Sequence();
            fxAnimation.AppendCallback(() => { this.PointerFx.SetActive(false); });
            fxAnimation.AppendInterval(0.07f);
            fxAnimation.AppendCallback(() => { this.PointerFx.SetActive(true); });
            fxAnimation.AppendInterval(1.56f);
            fxAnimation.AppendCallback(() => { this.PointerFx.SetActive(false); });

            this._animationTweener.Join(
                fxAnimation)
                .SetLoops(-1);
        }

        /// <summary>
        /// Selector 0 marks the source slot and selector 1 the destination. An exception here, such
        /// as too few selectors, is turned into an abort instead of being thrown.
        /// </summary>
        private void ActivateTargetSelectors(UnitCardSlot srcSlot, UnitCardSlot dstSlot)
        {
            try
            {
                this.TargetSelectors[0].SetTarget(srcSlot.gameObject);
                this.TargetSelectors[1].SetTarget(dstSlot.gameObject);
                this.TargetSelectors.ForEach(item =>
                {
                    item.Activate();
                });
            }
            catch (Exception e)
            {
                this.TriggerAbortedEvent(e.Message);
            }
        }

        override protected TutorialSection GetNextTutorialSection()
        {
            return this.NextTutorialSections.LastOrDefault();
        }
    }
}
