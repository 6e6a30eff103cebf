/*
 * When a buff or debuff instance is added to or replaced on a battle entity, looks up the unit
 * named by its OwnerEID and asks the logic service to recompute that unit's stat for the
 * instance's stat type.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BattleFinalStatByActiveSkillBuffSystem : ReactiveSystem<BattleEntity>
    {
        readonly BattleContext _battleContext;

        public BattleFinalStatByActiveSkillBuffSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {   
            return context.CreateCollector(BattleMatcher.BattleActiveSkillBuffDebuffInst.Added());
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleActiveSkillBuffDebuffInst;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (BattleEntity e in entities)
            {
                // The owner is found by entity id, not by world EID, and is passed to
                // UpdateStatByActiveSkillBuff as returned, null included.
                BattleEntity owner = _battleContext.GetEntityWithId(e.battleActiveSkillBuffDebuffInst.OwnerEID);
                _battleContext.LogicService.UpdateStatByActiveSkillBuff(owner, e.battleActiveSkillBuffDebuffInst.statTypeEnum);
            }
        }
    }
}
