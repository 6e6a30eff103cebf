/*
 * Carries one level value, set in the constructor and read-only afterwards, to level-up handlers.
 */
using UnityEngine;
using System;

namespace UI.EmbassyComponent
{
    public class RegionLevelUpEventArgs : EventArgs
    {
        public int Level { get; private set; }

        public RegionLevelUpEventArgs(int level)
        {
            Level = level;
        }
    }
}
