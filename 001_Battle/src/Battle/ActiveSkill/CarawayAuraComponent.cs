/*
 * Battle component holding one entity id, as an obscured int, in DmgRestoreInstEid.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.ActiveSkill
{
    [BattleAttribute]
    public class CarawayAuraComponent : IComponent
    {
        public ObscuredInt DmgRestoreInstEid;
    }
}
