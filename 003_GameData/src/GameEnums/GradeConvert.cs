/*
 * Translates between the GradeName enum and the integer grade codes used for unit rarity, gear,
 * relics, rooms and gear points, and also turns names into text IDs or parses them from strings.
 * Each code family has a fixed int-to-name table. The matching name-to-int table starts empty and
 * is filled by EnsureReverseDict the first time that family's NameTo method runs. A lookup that
 * misses returns GradeName.NULL_VAL in the int-to-name direction and -1 in the name-to-int
 * direction, so callers check for these values instead of catching exceptions.
 */
using System;
using System.Collections.Generic;

namespace GameEnums
{
    public static class GradeConvert
    {
        public const GradeName MaxUnitGradeForDisassem = GradeName.Uncommon;

        /// <summary>
        /// Unit rarity starts at Uncommon, not Common: rarity 0 is Uncommon and 14 is Transcend5.
        /// Common therefore has no unit rarity, and NameToUnitRarity(GradeName.Common) returns -1.
        /// </summary>
        private static readonly Dictionary<int, GradeName> UnitRarityGradeName = new Dictionary<int, GradeName>
        {
            {0, GradeName.Uncommon},
            {1, GradeName.Rare},
            {2, GradeName.RarePlus},
            {3, GradeName.Epic},
            {4, GradeName.EpicPlus},
            {5, GradeName.Legendary},
            {6, GradeName.LegendaryPlus},
            {7, GradeName.Mythic},
            {8, GradeName.MythicPlus},
            {9, GradeName.Transcend0},
            {10, GradeName.Transcend1},
            {11, GradeName.Transcend2},
            {12, GradeName.Transcend3},
            {13, GradeName.Transcend4},
            {14, GradeName.Transcend5}
        };

        /// <summary>
        /// Inverse of UnitRarityGradeName; it stays empty until NameToUnitRarity first calls
        /// EnsureReverseDict.
        /// </summary>
        private static readonly Dictionary<GradeName, int> GradeNameUnitRarity = new Dictionary<GradeName, int>();

        /// <summary>
        /// Transcend0 is not a key, so NameToUnitTranscendStarCount gives it 0 stars through its
        /// fallback, the same as any grade that is not a transcend grade.
        /// </summary>
        private static readonly Dictionary<GradeName, int> GradeNameUnitTrsStar = new Dictionary<GradeName, int>
        {
            {GradeName.Transcend1, 1},
            {GradeName.Transcend2, 2},
            {GradeName.Transcend3, 3},
            {GradeName.Transcend4, 4},
            {GradeName.Transcend5, 5},
        };

        /// <summary>
        /// Gear codes are shifted by one against unit rarity because they include Common: Rare is
        /// gear grade 2 but unit rarity 1.
        /// </summary>
        private static readonly Dictionary<int, GradeName> GearGradeGradeName = new Dictionary<int, GradeName>
        {
            {0, GradeName.Common},
            {1, GradeName.Uncommon},
            {2, GradeName.Rare},
            {3, GradeName.RarePlus},
            {4, GradeName.Epic},
            {5, GradeName.EpicPlus},
            {6, GradeName.Legendary},
            {7, GradeName.LegendaryPlus},
            {8, GradeName.Mythic},
            {9, GradeName.MythicPlus}
        };

        private static readonly Dictionary<GradeName, int> GradeNameGearGrade = new Dictionary<GradeName, int>();

        /// <summary>
        /// Holds the same pairs as GearGradeGradeName, but has its own reverse dictionary.
        /// </summary>
        private static readonly Dictionary<int, GradeName> RelicGradeGradeName = new Dictionary<int, GradeName>
        {
            {0, GradeName.Common},
            {1, GradeName.Uncommon},
            {2, GradeName.Rare},
            {3, GradeName.RarePlus},
            {4, GradeName.Epic},
            {5, GradeName.EpicPlus},
            {6, GradeName.Legendary},
            {7, GradeName.LegendaryPlus},
            {8, GradeName.Mythic},
            {9, GradeName.MythicPlus}
        };

        private static readonly Dictionary<GradeName, int> GradeNameRelicGrade = new Dictionary<GradeName, int>();

        /// <summary>
        /// Room grades skip every Plus grade and the Mythic grades, so room grade 3 is Epic, and
        /// NameToRoomGrade returns -1 for RarePlus or LegendaryPlus.
        /// </summary>
        private static readonly Dictionary<int, GradeName> RoomGradeGradeName = new Dictionary<int, GradeName>
        {
            {0, GradeName.Common},
            {1, GradeName.Uncommon},
            {2, GradeName.Rare},
            {3, GradeName.Epic},
            {4, GradeName.Legendary}
        };

        private static readonly Dictionary<GradeName, int> GradeNameRoomGrade = new Dictionary<GradeName, int>();

        /// <summary>
        /// Has the same five grades as the room table; this class reads it only to build
        /// GradeNameGearPoint.
        /// </summary>
        private static readonly Dictionary<int, GradeName> GearPointGradeName = new Dictionary<int, GradeName>
        {
            {0, GradeName.Common},
            {1, GradeName.Uncommon},
            {2, GradeName.Rare},
            {3, GradeName.Epic},
            {4, GradeName.Legendary}
        };

        private static readonly Dictionary<GradeName, int> GradeNameGearPoint = new Dictionary<GradeName, int>();

        /// <summary>
        /// Example: Legendary becomes "GRADE_LEGENDARY". ToUpperInvariant ignores the current culture.
        /// </summary>
        public static string ToTextID(this GradeName gradeName) => "GRADE_" + gradeName.ToString().ToUpperInvariant();

        /// <summary>
        /// Builds rev as the inverse of org only once. A non-empty rev counts as already built, so
        /// later calls return at once, and changes made to org after that are not reflected. Each
        /// caller pairs one forward table with its own reverse field and must call this before it
        /// reads that field.
        /// </summary>
        private static void EnsureReverseDict<GRADE_KEY>(Dictionary<GRADE_KEY, GradeName> org,
            Dictionary<GradeName, GRADE_KEY> rev)
        {
            if (rev.Count != 0)
            {
                return;
            }

            foreach (var p in org)
            {
                // Indexer assignment instead of Add means that a value shared by two keys
                // overwrites instead of throwing, leaving the last key enumerated. The shown
                // tables have distinct values, so each inverse is exact.
                rev[p.Value] = p.Key;
            }
        }

        /// <summary>
        /// Example: 3 gives Epic and 14 gives Transcend5; -1 and 15 are not keys and give NULL_VAL.
        /// </summary>
        public static GradeName UnitRarityToName(int rarity)
        {
            GradeName gName;
            if (!UnitRarityGradeName.TryGetValue(rarity, out gName))
            {
                return GradeName.NULL_VAL;
            }

            return gName;
        }

        public static int NameToUnitRarity(GradeName gradeName)
        {
            // Must run before the lookup; otherwise the reverse table is empty on first use and
            // every name maps to -1. Example: Transcend2 gives 11, and Common gives -1.
            EnsureReverseDict(UnitRarityGradeName, GradeNameUnitRarity);
            int rarity;
            if (!GradeNameUnitRarity.TryGetValue(gradeName, out rarity))
            {
                return -1;
            }

            return rarity;
        }

        /// <summary>
        /// Reads its table directly by name, so it builds no reverse table. Transcend3 gives 3;
        /// Mythic and Transcend0 give 0.
        /// </summary>
        public static int NameToUnitTranscendStarCount(GradeName gradeName)
        {
            int starCount;
            if (GradeNameUnitTrsStar.TryGetValue(gradeName, out starCount))
            {
                return starCount;
            }

            return 0;
        }

        public static GradeName GearGradeToName(int gearGrade)
        {
            GradeName gName;
            if (!GearGradeGradeName.TryGetValue(gearGrade, out gName))
            {
                return GradeName.NULL_VAL;
            }

            return gName;
        }

        public static int NameToGearGrade(GradeName gradeName)
        {
            EnsureReverseDict(GearGradeGradeName, GradeNameGearGrade);
            int gearGrade;
            if (!GradeNameGearGrade.TryGetValue(gradeName, out gearGrade))
            {
                return -1;
            }

            return gearGrade;
        }

        /// <summary>
        /// Looks up RelicGradeGradeName: 4 gives Epic, and 10 gives NULL_VAL.
        /// </summary>
        public static GradeName RelicGradeToName(int gearGrade)
        {
            GradeName gName;
            if (!RelicGradeGradeName.TryGetValue(gearGrade, out gName))
            {
                return GradeName.NULL_VAL;
            }

            return gName;
        }

        public static int NameToRelicGrade(GradeName gradeName)
        {
            EnsureReverseDict(RelicGradeGradeName, GradeNameRelicGrade);
            int relicGrade;
            if (!GradeNameRelicGrade.TryGetValue(gradeName, out relicGrade))
            {
                return -1;
            }

            return relicGrade;
        }

        public static GradeName RoomGradeToName(int roomGrade)
        {
            GradeName gName;
            if (!RoomGradeGradeName.TryGetValue(roomGrade, out gName))
            {
                return GradeName.NULL_VAL;
            }

            return gName;
        }

        public static int NameToRoomGrade(GradeName gradeName)
        {
            EnsureReverseDict(RoomGradeGradeName, GradeNameRoomGrade);
            int roomGrade;
            if (!GradeNameRoomGrade.TryGetValue(gradeName, out roomGrade))
            {
                return -1;
            }

            return roomGrade;
        }

        /// <summary>
        /// Uses the gear-point table: Epic gives 3, and RarePlus gives -1.
        /// </summary>
        public static int NameToGearPointGrade(GradeName gradeName)
        {
            EnsureReverseDict(GearPointGradeName, GradeNameGearPoint);
            int gearPointGrade;
            if (!GradeNameGearPoint.TryGetValue(gradeName, out gearPointGrade))
            {
                return -1;
            }

            return gearPointGrade;
        }

        public static GradeName ParseGradeName(string gradeName)
        {
            GradeName parsedGName;
            // This overload matches names case-sensitively, so "Epic" parses, while "epic" or null
            // gives NULL_VAL. A numeric string such as "3" also succeeds and yields enum value 3,
            // whether or not that value is defined.
            if (!Enum.TryParse(gradeName, out parsedGName))
            {
                return GradeName.NULL_VAL;
            }

            return parsedGName;
        }
    }
}
