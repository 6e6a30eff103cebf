/*
 * Static comparison functions with the Comparison<WorldEntity> shape, so each can be passed to
 * List<WorldEntity>.Sort. Power, follow level and rarity sort ascending and return -1, 0 or 1.
 * Skin and family names sort descending by negating string CompareTo, and region uses its own
 * CompareTo in ascending order.
 */
using UnityEngine;
using System;

namespace FF
{
    public class UnityEntityComparison
    {
        public static int ComparePower(WorldEntity x, WorldEntity y)
        {
            // Power is looked up by each entity's id through the unit helper service rather than
            // read from the entity. With 1200 against 900 the result is 1, so x sorts after y.
            long pow_a = Contexts.WorldUnitHelperService.GetUnitDefaultPower(x.id.Value);
            long pow_b = Contexts.WorldUnitHelperService.GetUnitDefaultPower(y.id.Value);
            if (pow_a < pow_b)
            {
                return -1;
            }
            else if (pow_a > pow_b)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public static int CompareLevel(WorldEntity x, WorldEntity y)
        {
            var level_a = x.worldUnitFollowLevel.Value;
            var level_b = y.worldUnitFollowLevel.Value;
            if (level_a < level_b)
            {
                return -1;
            }
            else if (level_a > level_b)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public static int CompareGrade(WorldEntity x, WorldEntity y)
        {
            int gd_a = x.worldGDUnit.GDUnit.Rarity;
            int gd_b = y.worldGDUnit.GDUnit.Rarity;

            if (gd_a < gd_b)
            {
                return -1;
            }
            else if (gd_a > gd_b)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public static int CompareSkinName(WorldEntity x, WorldEntity y)
        {
            var skin_name_a = x.worldGDUnit.GDUnit.SkinName;
            var skin_name_b = y.worldGDUnit.GDUnit.SkinName;

            // Negation reverses the order: "Ann" against "Bob" gives a negative CompareTo, which
            // becomes positive, so "Bob" sorts first.
            return skin_name_a.CompareTo(skin_name_b) * -1;
        }

        public static int CompareFamilyName(WorldEntity x, WorldEntity y)
        {
            var fa_a = x.worldGDUnit.GDUnit.FamilyName;
            var fa_b = y.worldGDUnit.GDUnit.FamilyName;

            return fa_a.CompareTo(fa_b) * -1;
        }

        public static int CompareRegion(WorldEntity x, WorldEntity y)
        {
            return x.worldGDUnit.GDUnit.Region.CompareTo(y.worldGDUnit.GDUnit.Region);
        }
    }
}
