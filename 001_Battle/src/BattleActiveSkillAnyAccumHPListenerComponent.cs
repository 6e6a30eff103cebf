/*
 * Entitas component holding an entity's IBattleActiveSkillAnyAccumHPListener objects; value stays
 * null until something assigns it.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class BattleActiveSkillAnyAccumHPListenerComponent : IComponent {

    public System.Collections.Generic.List<IBattleActiveSkillAnyAccumHPListener> value;

}
