/*
 * Runs one guided card swap during the main battle and records which slots actually changed. The
 * coroutine waits until the battle manager is unpaused, sets the time rate to zero, activates the
 * target selector and loops a pointer animation between the two configured slots. It then polls
 * the party's entity ids each frame until they change. Afterwards it restores the rate captured in
 * Init, hides the pointer, deactivates the selector and reads back the changed slots.
 * PrepareNextSection then lets the subclass choose the next section before advancing. A handler
 * added in Init deactivates the selector and kills the pointer animation on each advance.
 */
using System;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSections.Tut013
{ 
    using UI.UnitCard;
    using TutorialSectionComponent;
    using System.Linq;
    using System.Collections.Generic;
    using System.Collections;
    using UnityEngine;
    using DG.Tweening;
    using UI.Field;

    public abstract class SwapSection : TutorialSection
    {
        /// <summary>
        /// Set from outside before this section runs (BranchSection sets them for T2SwapSection),
        /// then overwritten with the slots that really changed once the swap is detected.
        /// </summary>
        public UnitCardSlot SourceUnitCardSlot;
        public UnitCardSlot DestinationUnitCardSlot;

        public GameObject Pointer;
        public GameObject PointerFx;

        public TargetSelector TargetSelector;

        /// <summary>
        /// Time rate captured in Init and restored once the swap is detected.
        /// </summary>
        protected float _gameSpeed;

        /// <summary>
        /// Looping pointer animation; killed and cleared after the swap, and killed by the proceed
        /// handler if still set.
        /// </summary>
        protected Sequence _animationTweener;
        protected TutorialSection _nextTutorialSection;
        public AboutDeckSection AboutDeckSection;

        /// <summary>
        /// Subclasses set _nextTutorialSection here; it runs after IsSectionFinished is set and
        /// before the proceed event.
        /// </summary>
        protected abstract void PrepareNextSection();
        /// <summary>
        /// Set true once the swap completes; BranchSection reads it to stop offering the swap
        /// prompt.
        /// </summary>
        public bool IsSectionFinished { get; protected set; }

        protected void PlayPointerAnimation(UnitCardSlot srcSlot, UnitCardSlot dstSlot)
        {
            Pointer.SetActive(true);
            PointerFx.SetActive(true);

            RectTransform srcRectTransform = srcSlot.GetComponent<RectTransform>();
            Vector3 srcWorldSlotCenter;

            Vector3[] srcCorners = new Vector3[ 4 ];
            srcRectTransform.GetWorldCorners(srcCorners); 
            // GetWorldCorners fills bottom-left, top-left, top-right and bottom-right, so
            // averaging corners 1 and 3 gives the rectangle's center, with z forced to 0.
            srcWorldSlotCenter = new Vector3((srcCorners[1].x + srcCorners[3].x) * 0.5f, (srcCorners[1].y + srcCorners[3].y) * 0.5f, 0f); 

            RectTransform dstRectTransform = dstSlot.GetComponent<RectTransform>();
            Vector3 dstWorldDropCenter;

            Vector3[] dstCorners = new Vector3[ 4 ];
            dstRectTransform.GetWorldCorners(dstCorners); 
            dstWorldDropCenter = new Vector3((dstCorners[1].x + dstCorners[3].x) * 0.5f, (dstCorners[1].y + dstCorners[3].y) * 0.5f, 0f); 

            Pointer.transform.position = srcWorldSlotCenter;

            // The move and the flash effect run side by side; because the 1.7s move is longer than
            // the 1.63s flash sequence, each loop lasts 1.7s.
            _animationTweener = DOTween.Sequence();
            _animationTweener.Join(
                Pointer.transform.DOMove(
                    dstWorldDropCenter,
                    1.7f
                ).SetEase(Ease.Linear)
            );

            Sequence fxTweener = DOTween.Sequence();
            fxTweener.AppendCallback(()=> {
                PointerFx.SetActive(false);
            });
            fxTweener.AppendInterval(0.07f);
            fxTweener.AppendCallback(()=> {
                PointerFx.SetActive(true);
            });
            fxTweener.AppendInterval(1.56f);
            fxTweener.AppendCallback(()=> {
                PointerFx.SetActive(false);
            });
            // Loops until killed, and SetUpdate(true) makes it ignore Unity's time scale.
            _animationTweener.Join(fxTweener).SetLoops(-1).SetUpdate(true);
        }

        /// <summary>
        /// Compares position by position over the length of eids, so newEids must be at least as
        /// long. Returns true if any position differs, and false for empty lists.
        /// </summary>
        protected bool IsMemberChanged(List<int> eids, List<int> newEids)
        {
            int change = 0;
            for(int i = 0; i < eids.Count; ++i)
            {
                if (eids[i] != newEids[i])
                {
                    change++;
                }
            }
            return change > 0;
        }

        /// <summary>
        /// One entry per party slot, in slot order: the unit entity id, or -1 for an empty slot.
        /// </summary>
        protected List<int> GetMemberEids(FieldBattleUI ui)
        {
            List<int> eids = new List<int>();
            ui.Party.UnitCardSlots.ForEach(item => eids.Add((item.GetUnitCard() == null) ? -1 : item.GetUnitCard().GetUnitEntity().id.Value));
            return eids;
        }

        public override void Init(ITutorialToolkit toolkit)
        {
            base.Init(toolkit);
            TargetSelector.Init(toolkit);

            // Runs on every advance of this section, including the one at the end of PorceedAsync.
            // A selector failure aborts the tutorial, but the animation is still killed.
            ProceedNextTutorialSectionEvent += (sender, args) => {
                try
                {
                    if (TargetSelector.IsActivated())
                        TargetSelector.Deactivate();
                }
                catch(Exception e)
                {
                    TriggerAbortedEvent(e.Message);
                }
                finally
                {
                    if (_animationTweener != null)
                        _animationTweener.Kill();
                }
            };

            // Captured once here rather than in Proceed, so it holds the rate at Init time.
            _gameSpeed = _toolkit.GetMetaContext().TimeService.GetTimeRate();
        }

        public override void Proceed()
        {
            StartCoroutine(PorceedAsync());
        }

        protected IEnumerator PorceedAsync()
        {
            // Default next section, which PrepareNextSection may replace.
            _nextTutorialSection = NextTutorialSections.FirstOrDefault();
            Pointer.SetActive(false);
            PointerFx.SetActive(false);
        
            var btlCtx = _toolkit.GetBattleContext("MainBattle");
            
            // Waits for the battle manager to unpause before freezing time.
            yield return new WaitUntil(() => !_toolkit.GetBattleManagerContext("MainBattle").isBtlMgrPaused);
            _toolkit.GetMetaContext().TimeService.SetTimeRate(0.0f);

            try
            {
                TargetSelector.Activate();
            }
            catch(Exception e)
            {
                TriggerAbortedEvent("Exception occured.\n" + e.Message);
                yield break;
            }

            // The pointer travels from the destination slot toward the source slot.
            PlayPointerAnimation(DestinationUnitCardSlot, SourceUnitCardSlot);

            var ui = GetComponent<FieldBattleUI>("BattleSceneUI/MenuWinBase/FieldBattle");

            if (ui == null)
            {
                yield break;
            }
    
            // 교체 연출을 위해 모든 카드의 update 강제 호출
            var pump = DOTween.Sequence().OnUpdate(() => {
                // Empty slots are skipped; SetUpdate(true) keeps this pump ticking regardless of
                // Unity's time scale.
                ui.Party.UnitCardSlots.ForEach( item => {
                    if(item.GetUnitCard() == null)
                    return;
                    item.GetUnitCard().Update();
                });
            }).SetUpdate(true);

            // Snapshot of the slot entity ids and of the shuffle layer's child count before the
            // player acts.
            var eids = GetMemberEids(ui);
            var oldChildCount = ui.Party.ShuffleLayer.childCount;
            List<int> newEids;
            while(true)
            {
                newEids = GetMemberEids(ui);
                // Stops only when some slot's id has changed and the shuffle layer is back to its
                // starting child count.
                if (IsMemberChanged(eids, newEids) && oldChildCount == ui.Party.ShuffleLayer.childCount)
                    break;
                yield return null;
            }
            pump.Kill();

            _toolkit.GetMetaContext().TimeService.SetTimeRate(_gameSpeed);
            TargetSelector.Deactivate();
            
            Pointer.SetActive(false);
            PointerFx.SetActive(false);
            _animationTweener.Kill();
            _animationTweener = null;

            // Waits one real-time second, then for any pause to end, before reading the final slot
            // ids.
            yield return new WaitForSecondsRealtime(1.0f);
            yield return new WaitUntil(() => !_toolkit.GetBattleManagerContext("MainBattle").isBtlMgrPaused);

            // Collects the indices whose ids differ from the snapshot, in ascending order. For
            // example, ids [10,11,12,-1,20] becoming [10,20,12,-1,11] give indices 1 and 4, so
            // slot 1 becomes the destination and slot 4 the source.
            List<int> eidsToCompare = new List<int>();
            newEids = GetMemberEids(ui);
            for(int i = 0; i < eids.Count; ++i)
            {
                if (eids[i] != newEids[i])
                {
                    eidsToCompare.Add(i);
                }
            }

            // 실제로 변경된 슬롯 쌍을 교체된 슬롯 쌍으로 인정한다
            DestinationUnitCardSlot = ui.Party.UnitCardSlots[eidsToCompare[0]];
            SourceUnitCardSlot = ui.Party.UnitCardSlots[eidsToCompare[1]];
            // Set before PrepareNextSection and the proceed event, so BranchSection sees it on its
            // next poll.
            IsSectionFinished = true;
            PrepareNextSection();
            TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return _nextTutorialSection;
        }
    }
}
