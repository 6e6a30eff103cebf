/*
 * Holds a list of encoded float pre-skill delays; the list starts null until the adder supplies
 * one.
 */
using System.Collections.Generic;
using Entitas;

namespace Battle.UnitProperty
{
    [Battle]
    public class PreSkillDelayComponent : IComponent
    {
        public List<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> DelayList;
    }
}
