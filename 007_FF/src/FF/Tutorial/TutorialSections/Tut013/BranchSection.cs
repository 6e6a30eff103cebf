/*
 * Watches the main battle each frame and decides which tutorial section comes next. Proceed starts
 * a coroutine that splits the party's unit card slots into the first five and the rest. It then
 * polls until the battle ends, which advances with no next section, or until a swap can be shown.
 * In that case it sets T2SwapSection's source and destination slots and advances to it, going
 * through AboutSwapSection the first time. GetNextTutorialSection reports whatever the coroutine
 * stored in _nextTutorialSection.
 */
using System;

namespace FF.Tutorial.TutorialSections.Tut013
{ 
    using UI.Field;
    using UI.UnitCard;
    using TutorialSectionComponent;
    using System.Linq;
    using System.Collections.Generic;
    using System.Collections;

    public class BranchSection : TutorialSection
    {  
        protected float gameSpeed;

        public TutorialSection AboutSwapSection;
        public SwapSection T1SwapSection;
        public SwapSection T2SwapSection;

        /// <summary>
        /// Set just before each proceed event; null means no further section.
        /// </summary>
        private TutorialSection _nextTutorialSection;
        /// <summary>
        /// Becomes true after the first swap prompt, so later prompts skip AboutSwapSection.
        /// </summary>
        private bool IsAboutSwapSectionPlayed;

        public override void Proceed()
        {
            StartCoroutine(PorceedAsync());
        }

        protected IEnumerator PorceedAsync()
        {
            var btlCtx = _toolkit.GetBattleContext("MainBattle");

            var field = GetComponent<FieldBattleUI>("BattleSceneUI/MenuWinBase/FieldBattle");

            // Without the field UI the coroutine ends without triggering the proceed event.
            if (field == null)
            {
                yield break;
            }

            // Party slots are split by position: the first five go to dstSlots, and every slot
            // from index 5 on goes to srcSlots.
            List<UnitCardSlot> dstSlots = new List<UnitCardSlot>();
            for (int i = 0; i < 5; ++i)
            {
                dstSlots.Add(field.Party.UnitCardSlots[i]);
            }
            List<UnitCardSlot> srcSlots = new List<UnitCardSlot>();
            for (int i = 5; i < field.Party.UnitCardSlots.Count; ++i)
            {
                srcSlots.Add(field.Party.UnitCardSlots[i]);
            }

            // Polls once per frame. Battle end is checked first, so a finished battle takes
            // priority over a pending swap prompt. While T2SwapSection reports finished, only the
            // battle end can stop the loop.
            while (true)
            {
                if (IsBattleFinished())
                {
                    FinishTutorial();
                    break;
                }

                // The lists are passed as (srcSlots, dstSlots) into parameters named (dstSlots,
                // srcSlots). Inside TryToPlayT2SwapSection, the destination is therefore searched
                // among slots from index 5 on, and the source among the first five.
                if (!T2SwapSection.IsSectionFinished && TryToPlayT2SwapSection(btlCtx, srcSlots, dstSlots))
                    break;

                yield return null;
            }
        }

        private bool TryToPlayT1SwapSection(BattleContext btlCtx, List<UnitCardSlot> dstSlots, List<UnitCardSlot> srcSlots)
        {
            UnitCardSlot srcMinHpSlot = null;
            UnitCardSlot dstMinHpSlot = null;

            foreach (var slot in dstSlots)
            {
                if (slot.GetUnitCard() == null)
                    continue;
                WorldEntity worldEntity = slot.GetUnitCard().GetUnitEntity();
                BattleEntity battleEntity = btlCtx.GetEntityWithBattleDeckUnit(worldEntity.id.Value);
                if (battleEntity == null)
                    continue;
                if (battleEntity.battleDeckUnitHP.Value <= 0)
                    continue;
                if (btlCtx.battleDeckUserTimerGlobalJoinCooltime.Value > 0.0f)
                    continue;
                float hpRate = (float)battleEntity.battleDeckUnitHP.Value / (float)battleEntity.battleDeckUnitMaxHP.Value;
                if (hpRate < 0.6f)
                {
                    dstMinHpSlot = slot;
                    break;
                }
            }

            foreach (var slot in srcSlots)
            {
                if (slot.GetUnitCard() == null)
                    continue;
                WorldEntity worldEntity = slot.GetUnitCard().GetUnitEntity();
                BattleEntity battleEntity = btlCtx.GetEntityWithBattleDeckUnit(worldEntity.id.Value);
                if (battleEntity == null)
                    continue;
                if (btlCtx.battleDeckUserTimerGlobalJoinCooltime.Value <= 0.0f)
                {
                    srcMinHpSlot = slot;
                    break;
                }
            }

            if (srcMinHpSlot == null || dstMinHpSlot == null)
            {
                return false;
            }

            IsAboutSwapSectionPlayed = true;
            TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);

            return true;
        }

        /// <summary>
        /// Picks a destination and a source slot, and if both exist, hands them to T2SwapSection
        /// and advances. The destination is the first slot whose unit has a battle entity, no join
        /// cooldown left, and a skill cooldown component at zero or below. The source is the ready
        /// slot with the lowest HP ratio. Returns false without changing anything when either is
        /// missing, so the caller retries on the next frame.
        /// </summary>
        private bool TryToPlayT2SwapSection(BattleContext btlCtx, List<UnitCardSlot> dstSlots, List<UnitCardSlot> srcSlots)
        {
            UnitCardSlot srcSlot = null;
            UnitCardSlot dstSlot = null;

            dstSlot = dstSlots.Where(slot => {
                if (slot.GetUnitCard() == null)
                    return false;
                WorldEntity worldEntity = slot.GetUnitCard().GetUnitEntity();
                var battleEntity = btlCtx.GetEntityWithBattleDeckUnit(worldEntity.id.Value);
                if (battleEntity == null || battleEntity.battleDeckTimerJoinCooltime.Value > 0.0f)
                    return false;
                if (!battleEntity.hasBattleDeckTimerSkillCooltime)
                    return false;
                if (battleEntity.battleDeckTimerSkillCooltime.Value > 0.0f)
                    return false;
                return true;
            }).FirstOrDefault();

            srcSlot = srcSlots.Where(slot => {
                var card = slot.GetUnitCard();
                if (card == null)
                    return false;
                var worldEntity = card.GetUnitEntity();
                var battleEntity = btlCtx.GetEntityWithBattleDeckUnit(worldEntity.id.Value);
                if (battleEntity == null || battleEntity.battleDeckTimerJoinCooltime.Value > 0.0f)
                    return false;
                return true;
            }).OrderBy(slot => {
                WorldEntity worldEntity = slot.GetUnitCard().GetUnitEntity();
                var battleEntity = btlCtx.GetEntityWithBattleDeckUnit(worldEntity.id.Value);
                float hpRate = (float)battleEntity.battleDeckUnitHP.Value / (float)battleEntity.battleDeckUnitMaxHP.Value;
                return hpRate;
            }).FirstOrDefault();

            if (srcSlot == null || dstSlot == null)
            {
                return false;
            }

            T2SwapSection.SourceUnitCardSlot = srcSlot;
            T2SwapSection.DestinationUnitCardSlot = dstSlot;

            // The first prompt goes through AboutSwapSection, whose next section is rewired to
            // T2SwapSection; later prompts go straight to T2SwapSection.
            _nextTutorialSection = (IsAboutSwapSectionPlayed) ? T2SwapSection : AboutSwapSection;
            AboutSwapSection.NextTutorialSections = new List<TutorialSection>()
            {
                T2SwapSection
            };
            IsAboutSwapSectionPlayed = true;
            TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);

            return true;
        }

        /// <summary>
        /// Clears the next section before advancing, so GetNextTutorialSection returns null.
        /// </summary>
        private void FinishTutorial()
        {
            _nextTutorialSection = null;
            TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// True once the main battle's manager state is victory or defeat.
        /// </summary>
        private bool IsBattleFinished()
        {
            var btlMgrCtx = global::Contexts.BattleManager("MainBattle");
            return btlMgrCtx.btlMgrStateEntity.isBtlMgrStateVictory || btlMgrCtx.btlMgrStateEntity.isBtlMgrStateDefeat;
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return _nextTutorialSection;
        }
    }
}
