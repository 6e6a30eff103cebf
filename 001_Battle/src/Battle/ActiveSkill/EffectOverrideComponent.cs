/*
 * ActiveEffectOverride pairs a new duration with a new value percentage, and
 * EffectOverrideComponent keeps a list of these on a Battle entity.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.ActiveSkill
{
    public class ActiveEffectOverride
    {
        public ObscuredFloat NewDuration;
        public ObscuredFloat NewValuePct;
    }

    [BattleAttribute]
    public class EffectOverrideComponent : IComponent
    {
        public List<ActiveEffectOverride> List;
    }
}
