/*
 * Bundles the Start context's event systems into one Feature built on a shared context. The
 * systems run in the order they are added below, so moving an Add line changes which system runs
 * first.
 */
using Entitas;
public sealed class StartEventSystems : Feature
{
 public StartEventSystems(IContext<StartEntity> context)
{
 Add(new StartAnyAccConnectEventSystem(context));
 Add(new StartContOpenAnyFeatInstKeyEventSystem(context));
 Add(new StartContOpenHashObjEventSystem(context));
 Add(new StartContOpenAnyHashObjEventSystem(context));
 Add(new StartContOpenTimeStateEventSystem(context));
 Add(new StartContOpenAnyTimeStateEventSystem(context));
 Add(new StartAnyGameOperaStateEventSystem(context));
 Add(new StartAnyLaunchStateEventSystem(context));
 Add(new StartAnyLoginStateEventSystem(context));
 Add(new StartAnyNetworkStatusEventSystem(context));
 Add(new StartAnyUnitViewWorldEventSystem(context));
}
}
