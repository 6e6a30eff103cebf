namespace Battle
{
    /// <summary>
    /// The values are bits and can be combined. For example, AttackerNotInCombat |
    /// TargetNotInCombat = 1 | 4 = 5.
    /// </summary>
    [System.Flags]
    public enum AttackSuspendFlag
    {
        None = 0,
        AttackerNotInCombat = 1 << 0,
        AttackerDisabled = 1 << 1,
        TargetNotInCombat = 1 << 2,
    }
}
