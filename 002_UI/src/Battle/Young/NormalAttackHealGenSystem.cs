/*
 * For each collected follow-fire attack, looks for members of the attacker's team still in combat
 * and picks the one with the lowest HP rate. It then creates a normal-mode curve heal aimed at
 * that unit, in a new attack group. Attacks whose missile view is gone or inactive produce no
 * heal.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using GameEnums;
using UnityEngine;
using Views.Battle.Missiles;

namespace Battle.Young
{
    public class NormalAttackHealGenSystem : ReactiveSystem<BattleEntity>
    {
        BattleContext _battleContext;

        private IGroup<BattleEntity> _units;
        private string _battleName;

        public NormalAttackHealGenSystem(BattleContext battleContext) : base(battleContext)
        {
            _battleContext = battleContext;
            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
            _battleName = battleContext.battleName.Value;
        }

        protected override ICollector<BattleEntity>
            GetTrigger(IContext<BattleEntity> context)
        {
            return context.CreateCollector(BattleMatcher.BattleFollowFireAttack);
        }

        protected override bool Filter(BattleEntity entity)
        {
            return false;
        }

        protected override void Execute(List<BattleEntity> entities)
        {
            foreach (var attackE in entities)
            {
                TeamType targetTeam = attackE.battleAttackerInfo.Team;

                var units = _units.AsEnumerable().Where(unitE => _battleContext.LogicService.IsBtlUnitInCombat(unitE) && unitE.battleTeam.Value == targetTeam);

                if (!units.Any())
                {
                    continue;
                }

                // OrderBy sorts in ascending order and is stable, so a tie goes to the unit that
                // comes first in the group.
                var target = units.OrderBy(unitE => _battleContext.LogicService.GetBattleUnitHPRate(unitE)).First();
                
                var missileGo = _battleContext.ObjLookup.GetGameObject(attackE.id.Value);
                if (missileGo == null || !missileGo.activeSelf)
                {
                    continue;
                }

                var missileComp = missileGo.GetComponent<FollowMissileView>();

                string viewID = attackE.battleAttackerInfo.GDUnit.ViewID;

                // The heal prefab depends on the battle name and the attacker's view id.
                string prefabPath = Contexts.Meta.ViewConstantService.Young_GetHealPrefabPath(_battleName, viewID);
                BattleEntity attackGroupEntity = _battleContext.LogicService.CreateAttackGroupEntity(attackE.battleAttackerInfo.Eid);
                // Each heal gets a random value from 0.7 to 0.85, drawn from the battle's random
                // stream.
                _battleContext.LogicService.CreateCurveHealEntity(
                    attackE.battleAttackerInfo,
                    target,
                    attackGroupEntity.id.Value,
                    0,
                    AttackMode.Normal,
                    Contexts.Meta.RandomService.Float(_battleName, 0.7f, 0.85f),
                    prefabPath
                );
            }
        }
    }
}
