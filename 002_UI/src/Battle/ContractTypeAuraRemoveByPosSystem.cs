/*
 * Destroys PARTNER_TYPE auras once their owner has moved too far from them. Each frame, the
 * owner's X position is compared with the aura's. A gap larger than the radius marks the aura
 * destroyed, and the aura removal system then strips its linked effects.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameEnums;

namespace Battle
{
    public class ContractTypeAuraRemoveByPosSystem : IExecuteSystem
    {
        readonly BattleContext _battleContext;
        readonly IGroup<BattleEntity> _auras;
        readonly IGroup<BattleEntity> _units;

        public ContractTypeAuraRemoveByPosSystem(BattleContext battleContext)
        {
            _battleContext = battleContext;
            _auras = _battleContext.GetGroup(BattleMatcher.BattleActiveSkillAura);
            _units = _battleContext.GetGroup(BattleMatcher.BattleUnit);
        }

        public void Execute()
        {
            foreach (var auraE in _auras)
            {
                if (auraE.battleActiveSkillAura.Type != AuraType.PARTNER_TYPE) continue;

                var auraEID = auraE.id.Value;

                var srcEID = auraE.battleActiveSkillAura.OwnerEID;
                var auraOwnerE = _battleContext.GetEntityWithId(srcEID);

                // An owner out of combat is skipped, so its aura is kept whatever the distance.
                if (!_battleContext.LogicService.IsBtlUnitInCombat(auraOwnerE)) continue;

                var auraPos = auraE.position.Value;
                var radius = auraE.battleActiveSkillAura.Radius;

                // Strictly greater: for an aura at X=10 with radius 3, an owner at 13 keeps it and
                // one at 13.5 destroys it.
                if (System.Math.Abs(auraOwnerE.position.Value.X - auraPos.X) > (float)radius)
                {
                    auraE.isBattleDestroyed = true;
                }
            }
        }
    }
}
