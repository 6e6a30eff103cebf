/*
 * Unique set of order IDs already taken; the HashSet keeps each ID once.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

namespace World.RankReward
{
    [World, Unique]
    public class OrderTakenComponent : IComponent
    {
        public HashSet<string> Value;
    }
}
