/*
 * Entitas component holding an entity's IBattleActiveSkillAnyDotRemoveBuffListener objects; value
 * is null until assigned.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class BattleActiveSkillAnyDotRemoveBuffListenerComponent : IComponent {

    public System.Collections.Generic.List<IBattleActiveSkillAnyDotRemoveBuffListener> value;

}
