/*
 * Entitas component storing the IBattleEventUnitAnimCommandListener objects of an entity; the list
 * starts out null.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class BattleEventUnitAnimCommandListenerComponent : IComponent {

    public System.Collections.Generic.List<IBattleEventUnitAnimCommandListener> value;

}
