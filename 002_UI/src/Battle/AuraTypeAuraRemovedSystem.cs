/*
 * Cleans up after a destroyed aura. Each buff instance linked to it by aura entity ID is removed
 * through the LogicService, except shield instances, which are left in place.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using GameEnums;

namespace Battle
{
    public class AuraTypeAuraRemovedSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        public AuraTypeAuraRemovedSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context) => context.CreateCollector(BattleMatcher.BattleDestroyed);

        protected override bool Filter(BattleEntity entity) => entity.hasBattleActiveSkillAura && entity.isBattleDestroyed;

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var effE in entities)
            {
                // 與此光環連接的BattleEntity，該光環消除時一起消除
                var sourceAuraEID = effE.id.Value;
                // The IDs are copied into an array before any removal, so the lookup being
                // enumerated is not changed while removal runs. Each entity is then fetched again
                // by ID.
                foreach (var instEid in _battleContext.GetEntitiesWithBattleAuraEid(sourceAuraEID)
                    .Where(buffInstE => !buffInstE.hasBattleShieldInst)
                    .Select(buffInstE => buffInstE.id.Value).ToArray()
                    )
                {
                    var instE = _battleContext.GetEntityWithId(instEid);
                    _battleContext.LogicService.RemoveSkillBuffInstE(instE);
                }
            }
        }
    }
}
