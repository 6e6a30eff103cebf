/*
 * Bit flags that say why an attack is held back and how it goes on; values combine with bitwise
 * OR.
 */
namespace Battle
{
    [System.Flags]
    public enum AttackSuspendFlag
    {
        None = 0,
        AttackerNotInCombat = 1 << 0,
        AttackerDisabled = 1 << 1,
        TargetNotInCombat = 1 << 2,
        /// <summary>
        /// From here the bits are written as plain powers of two (8 is 1&lt;&lt;3, up to 16384 is
        /// 1&lt;&lt;14), so each member still has a bit of its own.
        /// </summary>
        AfterSuspended = 8,
        JumpingStart = 16,
        DisableMove = 32,
        SKILL = 64,
        SUCCEED = 128,
        EXPECTED_HIT = 256,
        CAN_TRIGGER_ACTIVE = 512,
        Dust = 1024,
        SkipMinPowerCheck = 2048,
        HELENA_NORMAL_ATTACK = 4096,
        SKILL_HEAL = 8192,
        Blink_OnLastHit = 16384,
        NONE = None,
        /// <summary>
        /// All covers only the first three bits (value 7), not every flag; ATTACKER_AND_TARGET is
        /// 1|4 = 5.
        /// </summary>
        All = AttackerNotInCombat | AttackerDisabled | TargetNotInCombat,
        ATTACKER_AND_TARGET = AttackerNotInCombat | TargetNotInCombat,
    }
}
