/*
 * Holds attack sequence state: an encoded index, a duration and a skill flag.
 */
using Entitas;
using System;

namespace Battle.Unit
{
    [Battle]
    public class AttackSequenceComponent : IComponent
    {
        /// <summary>
        /// for skill chain
        /// </summary>
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt Index;
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat Duration;
        /// <summary>
        /// Encoded bool that tells skill sequences apart from normal ones.
        /// </summary>
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredBool IsSkill;
    }
}
