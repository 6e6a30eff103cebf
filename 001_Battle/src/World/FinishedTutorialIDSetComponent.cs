/*
 * Unique set of string ids; the HashSet keeps each id only once.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

namespace World {

[World, Unique]
public class FinishedTutorialIDSetComponent : IComponent {

    public HashSet<string> Value;
}
}
