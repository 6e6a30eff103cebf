/*
 * World-context embassy skill levels. Each entity is indexed by Key and also stores region and
 * skill strings, and level changes notify listeners on the same entity.
 */
using System;
using Entitas;

namespace World.Embassy.Skill
{
    [WorldAttribute]
    public sealed class KeyComponent : IComponent
    {
        /// <summary>
        /// Only Key is indexed. Region and Skill are stored beside it without any check that they
        /// match the key.
        /// </summary>
        [Entitas.CodeGeneration.Attributes.PrimaryEntityIndex]
        public String Key;
        public String Region;
        public String Skill;
    }

    [WorldAttribute]
    [Entitas.CodeGeneration.Attributes.Event(Entitas.CodeGeneration.Attributes.EventTarget.Self)]
    public sealed class LevelComponent : IComponent
    {
        public int Value;
    }
}
