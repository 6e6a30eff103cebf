using System;
using GameData.JsonObject;

namespace UI.Unit
{
    /// <summary>
    /// Raised by UnitUpperPassiveSkillInfo after the server unlocked the skill (level 0 to 1).
    /// </summary>
    public class UpperPassiveSkillUnlockedEventArgs : EventArgs
    {
        public UpperPassiveSkill_V3 UpperPassiveSkill;
    }

    /// <summary>
    /// Raised by UnitUpperPassiveSkillInfo after the server raised the skill by one level.
    /// </summary>
    public class UpperPassiveSkillLevelUpEventArgs : EventArgs
    {
        public UpperPassiveSkill_V3 UpperPassiveSkill;
    }
}
