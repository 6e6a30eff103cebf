using System.Collections.Generic;
using Entitas;
using GameEnums;

namespace FFInput
{
    // InputMatcher has no matchers for these input components; the collectors match them by their index.
    /// <summary>
    /// The player puts a deck unit on the field: a join proxy for the user team of that battle.
    /// </summary>
    public class BattleJoinSystem : ReactiveSystem<InputEntity>
    {
        public BattleJoinSystem(Contexts contexts) : base(contexts.input)
        {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(Matcher<InputEntity>.AllOf(FFInputComponentsLookup.FFInputBattleJoin));
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.hasFFInputBattleJoin;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            foreach (var e in entities)
            {
                var input = e.fFInputBattleJoin;
                Contexts.Battle(input.BattleName).CreateEntity().AddBattleProxyJoinUnit(input.WorldUnitEid, input.SlotIdx, TeamType.User);
            }
        }
    }

    /// <summary>
    /// The player takes a unit off the field back to the deck: a retreat proxy for the user team of that battle.
    /// </summary>
    public class BattleRetreatSystem : ReactiveSystem<InputEntity>
    {
        public BattleRetreatSystem(Contexts contexts) : base(contexts.input)
        {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(Matcher<InputEntity>.AllOf(FFInputComponentsLookup.FFInputBattleRetreat));
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.hasFFInputBattleRetreat;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            foreach (var e in entities)
            {
                var input = e.fFInputBattleRetreat;
                Contexts.Battle(input.BattleName).CreateEntity().AddBattleProxyRetreatUnit(input.WorldUnitEid, input.SlotIdx, input.DstSlotIdx, TeamType.User);
            }
        }
    }

    /// <summary>
    /// The player swaps a field unit for a deck unit: a swap proxy for the user team of that battle.
    /// </summary>
    public class BattleSwapSystem : ReactiveSystem<InputEntity>
    {
        public BattleSwapSystem(Contexts contexts) : base(contexts.input)
        {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(Matcher<InputEntity>.AllOf(FFInputComponentsLookup.FFInputBattleSwap));
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.hasFFInputBattleSwap;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            foreach (var e in entities)
            {
                var input = e.fFInputBattleSwap;
                Contexts.Battle(input.BattleName).CreateEntity().AddBattleProxySwapUnit(TeamType.User, input.SrcWorldUnitEid, input.DstWorldUnitEid);
            }
        }
    }

    /// <summary>
    /// The player gives up an entry battle: a battle in combat goes to its defeat.
    /// </summary>
    public class EntryBattleGiveUpSystem : ReactiveSystem<InputEntity>
    {
        public EntryBattleGiveUpSystem(Contexts contexts) : base(contexts.input)
        {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(Matcher<InputEntity>.AllOf(FFInputComponentsLookup.FFInputEntryBattleGiveUp));
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.hasFFInputEntryBattleGiveUp;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            foreach (var e in entities)
            {
                var btlMgr = Contexts.BattleManager(e.fFInputEntryBattleGiveUp.BattleName);
                var stateE = btlMgr.btlMgrStateEntity;
                if (stateE == null || !stateE.isBtlMgrStateCombat || stateE.hasBtlMgrStateTransition) continue;
                btlMgr.isBtlMgrPaused = false;
                stateE.ReplaceBtlMgrStateTransition(BattleState.Combat, BattleState.Defeat, 0f);
            }
        }
    }

    /// <summary>
    /// The player confirms the main battle's defeat: the main battle leaves its defeat state for teardown.
    /// </summary>
    public class MainBattleDefeatConfirmSystem : ReactiveSystem<InputEntity>
    {
        public MainBattleDefeatConfirmSystem(Contexts contexts) : base(contexts.input)
        {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(Matcher<InputEntity>.AllOf(FFInputComponentsLookup.FFInputMainBattleDefeatConfirm));
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.isFFInputMainBattleDefeatConfirm;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            var stateE = Contexts.BattleManager(GameConsts.BattleNameConst.MainBattleName).btlMgrStateEntity;
            if (stateE == null || !stateE.isBtlMgrStateDefeat || stateE.hasBtlMgrStateTransition) return;
            stateE.ReplaceBtlMgrStateTransition(BattleState.Defeat, BattleState.Teardown, 0f);
        }
    }

    /// <summary>
    /// The player resumes the paused main battle.
    /// </summary>
    public class MainBattleResumeSystem : ReactiveSystem<InputEntity>
    {
        public MainBattleResumeSystem(Contexts contexts) : base(contexts.input)
        {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
        {
            return context.CreateCollector(Matcher<InputEntity>.AllOf(FFInputComponentsLookup.FFInputMainBattleResume));
        }

        protected override bool Filter(InputEntity entity)
        {
            return entity.isFFInputMainBattleResume;
        }

        protected override void Execute(List<InputEntity> entities)
        {
            Contexts.BattleManager(GameConsts.BattleNameConst.MainBattleName).isBtlMgrPaused = false;
        }
    }
}
