namespace World.Badge
{
    /// <summary>
    /// Named marks on a unit's follow level (worldUnitFollowLevel). A unit still at LockOpen has
    /// not been opened yet; every level above it is a unit the player can use.
    /// </summary>
    public enum WorldUnitFollowLevel
    {
        LockOpen = 0,
    }
}
