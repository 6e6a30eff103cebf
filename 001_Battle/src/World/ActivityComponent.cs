/*
 * Unique world dictionary of Activity entries keyed by int, one per context.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;
using static FF.Res.ActivityList;

namespace World {

[World, Unique]
public class ActivityComponent : IComponent {

    public Dictionary<int, Activity> Values;
}
}
