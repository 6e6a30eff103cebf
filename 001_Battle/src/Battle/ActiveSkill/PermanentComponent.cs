/*
 * Field-less Battle flag component that marks presence only, without events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using CodeStage.AntiCheat.ObscuredTypes;
using Battle;

namespace Battle.ActiveSkill
{
    [BattleAttribute]
    public class PermanentComponent : IComponent
    {
    }
}
