/*
 * A single ordered list of opened string IDs. It allows duplicates and has no event attribute.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using World;
using System.Collections.Generic;

namespace World.Hero.Village
{
    [WorldAttribute, Unique]
    public class OpensComponent : IComponent
    { 
        public List<string> Value;
    }
}
