/*
 * Gacha types with explicit values 4 to 9, so default(BoutiqueGachaType) is 0 and matches no
 * member.
 */
using UnityEngine;

namespace UI.Market
{
    public enum BoutiqueGachaType
    {
        unit_region_ROYAL = 4,
        unit_region_UNDERDOG = 5,
        unit_region_DEL = 6,
        unit_region_BAZ = 7,
        unit_region_GOLDENDRAGON = 8,
        unit_region_PORT = 9,
    }
}
