/*
 * Answers relic questions for the world: displayed relic guids, the level cap from the
 * RELIC_MAX_LEVEL constant, the level a merge would reach, whether a relic is capped, and whether
 * no offered relic is bought yet. The offered-relic group is fetched once here and, being an
 * Entitas group, tracks matching entities as they change.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using GameData.JsonObject;
using System;
using System.Collections.Generic;

namespace World
{
    public class RelicHelperService : IRelicHelperService
    {
        private IGroup<WorldEntity> _offeredRelicEntities;

        public RelicHelperService()
        {
            _offeredRelicEntities = Contexts.World.GetGroup(WorldMatcher.WorldRelicOfferIndex);
        }

        public List<string> GetDisplayedRelicGuids()
        {
            return Contexts.World.GetUserRelicGuidsDisplayed();
        }

        public int GetRelicMaxLevel(WorldEntity relicEntity)
        {
            return Contexts.Meta.GD.Get<Constant>("RELIC_MAX_LEVEL").GetValue<int>();
        }

        public int GetExpectingRelicNextLevel(WorldEntity relicEntity,
                                              List<WorldEntity> materialRelicEntities)
        {
            // Adds every material's level to the target's: a level 3 relic with materials at 2 and
            // 4 totals 9, then is clamped to the cap.
            ObscuredInt totalNextLv = relicEntity.worldUnitFollowLevel.Value;
            foreach(var e in materialRelicEntities)
            {
                totalNextLv += e.worldUnitFollowLevel.Value;
            }

            return Math.Min(totalNextLv, GetRelicMaxLevel(relicEntity));
        }

        public bool IsRelicMaxLevel(WorldEntity relicEntity)
        {
            // Reads the cap through the service registered in the world context, not this
            // instance, so whichever service is registered decides it.
            return relicEntity.worldUnitFollowLevel.Value == Contexts.World.worldRelicHelperService.instance.GetRelicMaxLevel(relicEntity);
        }

        public bool IsOfferedRelicsOnSale()
        {
            // Starts true, so an empty offer group counts as on sale; any bought offer turns it
            // false.
            bool isOnSale = true;
            foreach (var offerRelicE in _offeredRelicEntities)
            {
                isOnSale = isOnSale && (offerRelicE.worldRelicOfferBought.Value == false);
            }

            return isOnSale;
        }
    }
}
