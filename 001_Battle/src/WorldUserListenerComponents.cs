/*
 * Declares listener components for world user entities, each a sealed Entitas component whose only
 * field is a list of one listener interface. Like the world unit components, each carries no other
 * state. An empty list means there are no listeners to reach through that component.
 */
using Entitas;
/// <summary>
/// Every class here carries the Entitas DontGenerate attribute, so the code generator does not emit
/// its usual component API for them.
/// </summary>
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUserAnyChatChannerNoListenerComponent:IComponent
{
/// <summary>
/// This field is left null until assigned, since it has no initializer.
/// </summary>
public System.Collections.Generic.List<IWorldUserAnyChatChannerNoListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUserAnyConfigBoolValueListenerComponent:IComponent
{
public System.Collections.Generic.List<IWorldUserAnyConfigBoolValueListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUserAnyConfigForDayListenerComponent:IComponent
{
public System.Collections.Generic.List<IWorldUserAnyConfigForDayListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUserAnyConfigStringValueListenerComponent:IComponent
{
public System.Collections.Generic.List<IWorldUserAnyConfigStringValueListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUserAnyConfigIntValueListenerComponent:IComponent
{
public System.Collections.Generic.List<IWorldUserAnyConfigIntValueListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUserAnyNickNameListenerComponent:IComponent
{
public System.Collections.Generic.List<IWorldUserAnyNickNameListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUserAnyGreetingListenerComponent:IComponent
{
public System.Collections.Generic.List<IWorldUserAnyGreetingListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUserAnyNickChangeCountListenerComponent:IComponent
{
/// <summary>
/// Listeners are kept in list order, and duplicates stay because List does not reject them.
/// </summary>
public System.Collections.Generic.List<IWorldUserAnyNickChangeCountListener> value;
}
[Entitas.CodeGeneration.Attributes.DontGenerate(false)]
public sealed class WorldUserAnyPortraitListenerComponent:IComponent
{
public System.Collections.Generic.List<IWorldUserAnyPortraitListener> value;
}
