/*
 * A single set of taken string IDs. The HashSet drops duplicates, and in-place adds notify
 * nothing.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using World;
using System.Collections.Generic;

namespace World.Hero.OTR
{
    [WorldAttribute, Unique]
    public class TakenComponent : IComponent
    {
        public HashSet<string> Value;
    }
}
