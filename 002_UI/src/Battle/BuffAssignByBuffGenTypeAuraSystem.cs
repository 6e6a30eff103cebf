/*
 * Applies PASSIVE_EFFECT_TYPE auras to units in range, once per aura and unit. Each frame, units
 * whose X lies within the aura's radius receive its effect set. The first grant adds the aura's
 * entity ID to the unit's affected-aura list, and that record blocks any further grant. Nothing
 * here removes the effects when a unit leaves the range.
 */
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using UnityEngine;
using GameEnums;

namespace Battle
{
    public class BuffAssignByBuffGenTypeAuraSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly IGroup<BattleEntity> _buffGenAuras;
        readonly IGroup<BattleEntity> _units;

        public BuffAssignByBuffGenTypeAuraSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _buffGenAuras = _battleContext.GetGroup(BattleMatcher.BattleActiveSkillAura);
            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
        }

        public void Execute()
        {
            foreach (var auraE in _buffGenAuras)
            {
                if (auraE.battleActiveSkillAura.Type != AuraType.PASSIVE_EFFECT_TYPE) continue;

                var auraEID = auraE.id.Value;

                var srcEID = auraE.battleActiveSkillAura.OwnerEID; //光環施放者
                var auraOwnerE = _battleContext.GetEntityWithId(srcEID);

                bool isAttackerAura = !auraE.hasBattleAttackerInfo;
                var fromCategory = auraE.battleActiveSkillAura.EffectSetID;

                // Auras without attacker info depend on their owner being in combat; the others
                // are applied regardless.
                if (isAttackerAura && !_battleContext.LogicService.IsBtlUnitInCombat(auraOwnerE)) continue;

                var auraPos = auraE.position.Value;
                var radius = auraE.battleActiveSkillAura.Radius;
                // Inclusive X range: an aura at X=0 with radius 4 covers -4 to 4.
                float minX = auraPos.X - (float)radius;
                float maxX = auraPos.X + (float)radius;

                float addon = auraE.hasBattleActiveSkillBonus ? (float)auraE.battleActiveSkillBonus.Value : 0f;

                foreach (var targetE in _units)
                {
                    var pos = targetE.position.Value;
                    if (minX <= pos.X && pos.X <= maxX)
                    {
                        // Gathers the unit's buff/debuff, shield and active-type passive-effect
                        // instances to see whether any already came from this aura.
                        var toAddBuff = new HashSet<BattleEntity>(_battleContext.GetEntitiesWithBattleActiveSkillBuffDebuffInst(targetE.id.Value));
                        toAddBuff.UnionWith(_battleContext.GetEntitiesWithBattleShieldInst(targetE.id.Value));
                        toAddBuff.UnionWith(_battleContext.LogicService.GetPsvEffInstEsForUnit(targetE).Where(instE => instE.hasBattleUnitPassiveEffectActiveType));

                        // Both checks must pass. Because the recorded ID stays in the list, the
                        // aura is not granted again even after its instances are gone or the unit
                        // leaves and returns.
                        if (!HasBuffWithAuraEID(toAddBuff, auraEID) && !targetE.battleUnitAffectedAuraEids.List.Contains(auraEID))
                        {
                            var tmp = targetE.battleUnitAffectedAuraEids.List;
                            tmp.Add(auraEID);
                            // The list is changed in place and then replaced, so the component
                            // change is raised.
                            targetE.ReplaceBattleUnitAffectedAuraEids(tmp);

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
                }
            }
        }

        bool HasBuffWithAuraEID(IEnumerable<BattleEntity> instEs, int auraEID) => instEs.Any(instE => instE.hasBattleAuraEid && instE.battleAuraEid.Value == auraEID);
    }
}
