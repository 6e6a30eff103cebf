namespace UI.CollectBook
{
    /// <summary>
    /// Rarity of a unit tree row as UnitTree.Rarity reads it from the slot name's digits: the
    /// tree's root slot (RARITY_0) is the normal one that the book shows as the hero's card.
    /// </summary>
    public enum EUnitBookUnitRarity
    {
        RARITY_NORMAL = EUnitTreeSlotRarityType.RARITY_0,
    }
}
