/*
 * Resolves the CARMELITA skill for each triggered entity flagged isBattleDestroyed whose owner is
 * valid. It draws valueA_s random targets from enemy units in combat. For each draw it creates a
 * delayed melee hit and a heal entity. It also creates a timed holder entity beside the target
 * that stores the heal's ID, and a random view effect bound to that holder. Every hit and heal in
 * one cast shares one attack group, and each random draw goes through RandomService keyed by
 * _battleName.
 */
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using GameData;
using GameData.JsonObject;
using GameEnums;
using FENVOLIA.Helper;
using Views.ActiveSkill;
using Views.Effect;

namespace Battle
{
    public class ActiveSkillSystem_CARMELITA : ActiveSkillSystemBase
    {
        /// <summary>
        /// Base delay in seconds shared by the melee hit and the heal; each target adds its own
        /// random offset drawn between 0 and 1 on top.
        /// </summary>
        private const float HIT_DELAY = 0.733333337f;
        private const float HEAL_DELAY = 1.2f;
        
        public ActiveSkillSystem_CARMELITA(BattleContext battleContext) : base(battleContext, "CARMELITA_SKILL")
        {
        }
        
        protected override void Execute(List<BattleEntity> entities)
        {
            base.Execute(entities);

            foreach (BattleEntity ownerE in entities)
            {
                if (!ownerE.isBattleDestroyed) continue;
                var skillOwnerE = _battleContext.GetEntityWithId(ownerE.battleActiveSkillTriggered.OwnerEID);
                if (!IsOwnerValid(skillOwnerE)) continue;

                string skillID = ownerE.battleActiveSkillTriggered.SkillID;
                UnitActiveSkill skillData = _gdSkillDic[skillID];

                // valueA_s is truncated to an int count. A count of 0 or less adds no targets, so
                // no hits are made, although the attack group below is still created.
                int targetCount = (int)skillData.valueA_s;
                List<BattleEntity> targetUnits = new List<BattleEntity>();
                // Candidates are units in combat on a team other than the owner's, and the cast is
                // skipped when there are none.
                BattleEntity[] enemyUnitEArr = _units.AsEnumerable()
                    .Where(unitE => _battleContext.LogicService.IsBtlUnitInCombat(unitE) 
                                          && unitE.battleTeam.Value != skillOwnerE.battleTeam.Value)
                    .ToArray();
                if (!enemyUnitEArr.Any()) continue;
                // Draws are independent, so one enemy can be picked several times and take several
                // hits; a count of 3 against 2 enemies still yields 3 attacks.
                for (int i = 0; i < targetCount; i++)
                {
                    targetUnits.Add(Contexts.Meta.RandomService.Element(_battleName, enemyUnitEArr));
                }

                var attackGroupE = _battleContext.LogicService.CreateAttackGroupEntity(skillOwnerE.id.Value, 
                    AttackSuspendFlag.None);

                // valueB_s and valueC_s are divided by 100 to form the heal and attack bonuses, so
                // 1500 becomes 15.
                var skillHealBonus = skillData.valueB_s;
                skillHealBonus /= 100f;
                float skillAtkBonus = skillData.valueC_s / 100f;
                foreach (var targetUnit in targetUnits)
                {
                    // One random delay per target is shared by that target's hit, heal and view
                    // effect, which keeps them in step.
                    float randomDelay = Contexts.Meta.RandomService.Float(_battleName, 0f, 1f);
                    var attackE = _battleContext.LogicService.CreateMeleeAttackEntity(skillOwnerE, targetUnit, 
                        attackGroupE.id.Value, HIT_DELAY + randomDelay, AttackMode.Order, 1);
                    attackE.AddBattleActiveSkillBonus(skillAtkBonus);
                    _battleContext.LogicService.AddAttackAction(attackE, skillData.attackActionA_s);

                    var skillSO = SkinViewEffectSO.GetStatic(skillOwnerE.battleGDUnit.GDUnit.PrefabGroup);
                    var hitEffectIDList = new List<string>()
                    {
                        skillSO.GetEffectIDForSkin(skillOwnerE.battleGDUnit.GDUnit.ViewID, "DMG_EFF_1"),
                        skillSO.GetEffectIDForSkin(skillOwnerE.battleGDUnit.GDUnit.ViewID, "DMG_EFF_2"),
                    };
                    attackE.ReplaceBattleAttackUnitHitEffect(hitEffectIDList, hitEffectIDList, UnitHitEffectType.Circle);

                    // A coin flip picks a side. The holder sits 1 unit to that side of the target
                    // and 0.05 lower, so a target at (3, 2) with Right gives (4, 1.95).
                    DirX hpDirX = Contexts.Meta.RandomService.Bool(_battleName, 0.5f) ? DirX.Right : DirX.Left;
                    Vector2 posOffset = targetUnit.position.Value;
                    posOffset.X += hpDirX == DirX.Right ? 1f : -1f;
                    posOffset.Y -= 0.05f;

                    // The heal receives the total target count instead of an index, plus the bonus
                    // derived from valueB_s.
                    var healE = _battleContext.LogicService.CreateHealEntity_CARMELITA(skillOwnerE, 
                        attackGroupE.id.Value, HIT_DELAY + randomDelay, AttackMode.Order, targetCount);
                    healE.AddBattleActiveSkillBonus(skillHealBonus);

                    // This entity carries the heal entity's ID, a 5 second timer and the offset
                    // position; the view effect below is tied to it through EffectData.Entity.
                    var gangE = _battleContext.CreateEntity();
                    gangE.ReplaceBattleUnitCARMELITAGangEffect(healE.id.Value);
                    gangE.ReplaceTimer(5f);
                    gangE.ReplacePosition(posOffset);

                    string prefabGroup = skillOwnerE.battleGDUnit.GDUnit.PrefabGroup;
                    string viewID = skillOwnerE.battleGDUnit.GDUnit.ViewID;
                    var effE = _battleContext.CreateEntity();
                    var activeEffectKeys = new List<string>();
                    // Collects the skin effect IDs A_EFF_IDS_1 to A_EFF_IDS_9; one of them is
                    // picked at random for this target's visual.
                    for (int i = 0; i < 9; i++)
                    {
                        activeEffectKeys.Add(SkinViewEffectSO.GetStatic(prefabGroup)
                            .GetEffectIDForSkin(viewID, $"A_EFF_IDS_{i + 1}"));
                    }
                    
                    var effectData = new EffectData
                    {
                        Pos = posOffset.ToUnityVector(),
                        LayeredByYPos = true,
                        FaceDir = hpDirX,
                        PrefabID = activeEffectKeys[Contexts.Meta.RandomService.Int(_battleName, 0, activeEffectKeys.Count)],
                        Entity = gangE,
                        LifeTime = 0f,
                    };
                    effectData.Initialize(_battleName);
                    // The view effect waits only for the random offset, without the HIT_DELAY base
                    // that the hit and heal add.
                    effE.AddBattleViewEffectData(effectData, randomDelay, false);
                }
            }
            
        }
    }
}
