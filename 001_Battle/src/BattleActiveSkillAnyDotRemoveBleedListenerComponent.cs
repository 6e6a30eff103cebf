/*
 * Entitas component that stores the IBattleActiveSkillAnyDotRemoveBleedListener objects of one
 * entity; value begins as null.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class BattleActiveSkillAnyDotRemoveBleedListenerComponent : IComponent {

    public System.Collections.Generic.List<IBattleActiveSkillAnyDotRemoveBleedListener> value;

}
