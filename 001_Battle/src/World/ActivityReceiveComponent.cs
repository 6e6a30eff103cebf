/*
 * Unique world dictionary mapping an int key to a list of ints.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

namespace World {

[World, Unique]
public class ActivityReceiveComponent : IComponent {

    public Dictionary<int, List<int>> Values;
}
}
