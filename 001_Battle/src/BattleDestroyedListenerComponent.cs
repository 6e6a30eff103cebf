/*
 * Entitas component holding an entity's IBattleDestroyedListener objects; value is null until a
 * list is assigned.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate(false)]
public sealed class BattleDestroyedListenerComponent : IComponent {

    public System.Collections.Generic.List<IBattleDestroyedListener> value;

}
