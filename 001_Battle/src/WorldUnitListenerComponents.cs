/*
 * Declares listener components for world unit entities, each a sealed Entitas component whose
 * whole state is one list of a matching listener interface. In the battle event systems, a list
 * like this is copied and each element is called in list order. An entity holding one of these
 * components with an empty list has nothing to call through it.
 */
using Entitas;
/// <summary>
/// DontGenerate tells the Entitas code generator to skip its usual generated component API for this
/// class.
/// </summary>
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUnitUpperPassiveSkillLevelUpAvailListenerComponent:IComponent
{
/// <summary>
/// The field has no initializer, so it is null until assigned. A list holding the same listener
/// twice would reach that listener twice in any loop over it.
/// </summary>
public System.Collections.Generic.List<IWorldUnitUpperPassiveSkillLevelUpAvailListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUnitUpperPassiveSkillLevelListenerComponent:IComponent
{
public System.Collections.Generic.List<IWorldUnitUpperPassiveSkillLevelListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUnitGearPartGAListenerComponent:IComponent
{
/// <summary>
/// The classes differ only in the listener interface their list holds, so the list type fixes which
/// callback its elements expose.
/// </summary>
public System.Collections.Generic.List<IWorldUnitGearPartGAListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUnitFollowLevelListenerComponent:IComponent
{
public System.Collections.Generic.List<IWorldUnitFollowLevelListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUnitGearPartGABetterAvailListenerComponent:IComponent
{
public System.Collections.Generic.List<IWorldUnitGearPartGABetterAvailListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUnitGearPartGBBetterAvailListenerComponent:IComponent
{
public System.Collections.Generic.List<IWorldUnitGearPartGBBetterAvailListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUnitGearPartGCBetterAvailListenerComponent:IComponent
{
public System.Collections.Generic.List<IWorldUnitGearPartGCBetterAvailListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUnitGearPartGBListenerComponent:IComponent
{
public System.Collections.Generic.List<IWorldUnitGearPartGBListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUnitGearPartGCListenerComponent:IComponent
{
public System.Collections.Generic.List<IWorldUnitGearPartGCListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUnitAnyGuidListenerComponent:IComponent
{
public System.Collections.Generic.List<IWorldUnitAnyGuidListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUnitAscendAvailListenerComponent:IComponent
{
public System.Collections.Generic.List<IWorldUnitAscendAvailListener> value;
}
