/*
 * Lists the item categories that count as inventory items. IsForInven is a hash-set membership
 * test, so any category not in ForInven returns false. ForInven is readonly only as a reference,
 * so callers can still change its contents.
 */
using System.Collections.Generic;

namespace GameEnums
{
    public static class ItemCatInfo
    {
        public static readonly HashSet<ItemCategory> ForInven = new HashSet<ItemCategory>
        {
            ItemCategory.material,
            ItemCategory.enchant,
            ItemCategory.gearpoint,
            ItemCategory.unitpiece,
            ItemCategory.gachapiece,
            ItemCategory.gachaticket,
            ItemCategory.stagedrop,
            ItemCategory.stagedropall,
            ItemCategory.valubox,
            ItemCategory.selectable,
        };
        public static bool IsForInven(ItemCategory itemCat) =>
            ForInven.Contains(itemCat);
    }
}
