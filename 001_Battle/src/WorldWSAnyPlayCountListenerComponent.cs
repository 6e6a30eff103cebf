/*
 * Declares a single Entitas listener component holding a list of IWorldWSAnyPlayCountListener
 * objects.
 */
using Entitas;
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldWSAnyPlayCountListenerComponent:IComponent
{
public System.Collections.Generic.List<IWorldWSAnyPlayCountListener> value;
}
