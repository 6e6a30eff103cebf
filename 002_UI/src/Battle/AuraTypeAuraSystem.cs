/*
 * Keeps AURA_TYPE auras applied by position every frame. For each aura and each unit, an interval
 * on the X axis decides membership. Units inside that have no effect instance linked to the aura
 * receive the aura's effect set. Units outside lose every buff, DoT-heal and DoT-damage instance
 * linked to it, so the effects follow units in and out of range.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using UnityEngine;
using GameEnums;

namespace Battle
{
    public class AuraTypeAuraSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly IGroup<BattleEntity> _auras;
        readonly IGroup<BattleEntity> _units;

        public AuraTypeAuraSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _auras = _battleContext.GetGroup(BattleMatcher.BattleActiveSkillAura);
            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
        }

        public void Execute()
        {
            foreach (var auraE in _auras)
            {
                if (auraE.battleActiveSkillAura.Type != AuraType.AURA_TYPE) continue;

                var auraEID = auraE.id.Value;

                var srcEID = auraE.battleActiveSkillAura.OwnerEID; //光環施放者
                var auraOwnerE = _battleContext.GetEntityWithId(srcEID);

                // An aura without stored attacker info is credited to its owner unit. Such auras
                // are skipped while the owner is out of combat, and auras with attacker info are
                // applied regardless of the owner.
                bool isAttackerAura = !auraE.hasBattleAttackerInfo;
                var fromCategory = auraE.battleActiveSkillAura.EffectSetID;

                if (isAttackerAura && !_battleContext.LogicService.IsBtlUnitInCombat(auraOwnerE)) continue;

                // An optional bonus added to the granted effects; 0 when absent.
                float addon = auraE.hasBattleActiveSkillBonus ? (float)auraE.battleActiveSkillBonus.Value : 0f;

                var auraPos = auraE.position.Value;
                var radius = auraE.battleActiveSkillAura.Radius;
                // Only X is compared. For an aura at X=5 with radius 2 the range is [3, 7], both
                // ends inclusive, so a unit at 7 is inside and one at 7.1 is outside.
                float minX = auraPos.X - (float)radius;
                float maxX = auraPos.X + (float)radius;

                foreach (var targetE in _units)
                {
                    // Collected for every unit, in range or not: the linked-effect check uses it
                    // inside the range and the removal loop uses it outside.
                    var toAddBuff = new HashSet<BattleEntity>(_battleContext.GetEntitiesWithBattleActiveSkillBuffDebuffInst(targetE.id.Value));
                    toAddBuff.UnionWith(_battleContext.GetEntitiesWithBattleActiveSkillDotHeal(targetE.id.Value));
                    toAddBuff.UnionWith(_battleContext.GetEntitiesWithBattleActiveSkillDotDamage(targetE.id.Value));

                    var pos = targetE.position.Value;

                    if (minX <= pos.X && pos.X <= maxX)
                    {
                        // Applying only when no linked instance exists stops the same aura
                        // stacking its effects on a unit every frame.
                        if (!HasEffectWithAuraEID(toAddBuff, auraEID))
                        {
                            // 如果 auraSetting 有此額外參數表則代表需要緩蓋被 Aura 賦予光環的一些數值
                            var dimEffectOverrides = auraE.hasBattleActiveSkillEffectOverride ? auraE.battleActiveSkillEffectOverride.List : null;

                            if (isAttackerAura)
                            {
                                _battleContext.LogicService.ActivateActiveSkillBuffs(fromCategory, auraOwnerE, targetE, dimEffectOverrides, auraEID, addon);
                            }
                            else
                            {
                                _battleContext.LogicService.ActivateActiveSkillBuffs(fromCategory, auraE.battleAttackerInfo, targetE, dimEffectOverrides, auraEID, addon);
                            }
                        }
                    }
                    else
                    {
                        // Matches by the aura's own entity ID, so effects from other auras on the
                        // same unit are left alone.
                        foreach (var instEid in toAddBuff.Where(instE => instE.hasBattleAuraEid && instE.battleAuraEid.Value == auraEID).Select(instE => instE.id.Value))
                        {
                            var buffInstE = _battleContext.GetEntityWithId(instEid);
                            _battleContext.LogicService.RemoveSkillBuffInstE(buffInstE);
                        }
                    }
                }
            }
        }

        bool HasEffectWithAuraEID(IEnumerable<BattleEntity> instEs, int auraEID) => instEs.Any(instE => instE.hasBattleAuraEid && instE.battleAuraEid.Value == auraEID);
    }
}
