/*
 * Fires an anchor attack when its pre-attack delay runs out. It reacts to anchors that are still
 * in PREPARE and not yet fired. If activation isn't available the anchor is destroyed; otherwise,
 * once the delay is zero or below, the anchor gets its projectile effect asset and the attacker's
 * facing, is marked fired and moves to FIRE. Both the fired flag and leaving PREPARE keep Filter
 * from accepting the anchor again.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle
{
    public class BEATRICEAnchorActivationSystem : ReactiveSystem<BattleEntity>
    {
        private readonly BattleContext _battleContext;

        public BEATRICEAnchorActivationSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
        }

        protected override ICollector<BattleEntity> GetTrigger(IContext<BattleEntity> context)
        {
            // Each replacement of the delay component re-collects the anchor, so it is rechecked
            // as the delay counts down.
            return context.CreateCollector((BattleMatcher.AllOf(BattleMatcher.BattleBEATRICEAnchorAttack,BattleMatcher.BattleTimerPreAtkDelay)));
        }

        protected override bool Filter(BattleEntity entity)
        {
            return entity.hasBattleBEATRICEAnchorAttack && entity.hasBattleBEATRICEAnchorAttackState &&
                   entity.battleBEATRICEAnchorAttackState.State == BEATRICEAnchorAttackState.PREPARE &&
                   entity.hasBattleTimerPreAtkDelay && !entity.isBattleFiredMissile;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var anchorE in entities)
            {
                var attackerE= _battleContext.GetEntityWithId(anchorE.battleAttackerInfo.Eid);
                
                // The availability check runs on every trigger, including while the delay is still
                // positive, so an anchor can be destroyed before it ever fires.
                if (!_battleContext.LogicService.IsAttackActivationAvail( anchorE))
                {
                    anchorE.isBattleDestroyed = true;
                    continue;
                }
                
                if (anchorE.battleTimerPreAtkDelay.Value <= 0f)
                {
                    // A custom follow-fire projectile prefab takes priority over the projectile
                    // named in the attacker's art info.
                    anchorE.AddBattleAsset(anchorE.hasBattleAttackCustomFollowFireProjectile
                        ? anchorE.battleAttackCustomFollowFireProjectile.PrefabID
                        : attackerE.battleUnitArtInfo.Value.AnyProjectile,                
                        AssetType.EFFECT_RES, 
                        "", 
                        "effects");
                    
                    anchorE.AddBattleFaceDir(attackerE.battleFaceDir.Value);
                    anchorE.isBattleFiredMissile = true;
                    anchorE.ReplaceBattleBEATRICEAnchorAttackState(BEATRICEAnchorAttackState.FIRE);
                }
            }
        }
    }
}
