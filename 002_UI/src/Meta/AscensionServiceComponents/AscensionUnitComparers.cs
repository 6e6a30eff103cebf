/*
 * Orders world unit entities for ascension. Each comparer returns a negative value when x should
 * come first. BaseUnitComparer sorts by rarity, then default power, then follow level, all
 * descending, and finally by localized skin name. The M1 comparers build, once at construction, an
 * ascend-recipe lookup keyed by base unit id and a count of owned entities per unit id; they use
 * these snapshots to rank units by how many copies exist. AscendableUnitSet pairs a base entity id
 * with material entity ids, where -1 and null mean none is set.
 */
using System.Collections.Generic;

namespace Meta.AscensionServiceComponents {
    public class BaseUnitComparer : IComparer<WorldEntity> {
        public int Compare(WorldEntity x, WorldEntity y) {
            var xRarity = x.worldGDUnit.GDUnit.rarity_s;
            var yRarity = y.worldGDUnit.GDUnit.rarity_s;
            if (xRarity != yRarity)
                return xRarity < yRarity ? 1 : -1;
            
            var xPower = Contexts.WorldUnitHelperService.GetUnitDefaultPower(x.id.Value);
            var yPower = Contexts.WorldUnitHelperService.GetUnitDefaultPower(y.id.Value);
            if (xPower != yPower) 
                return xPower < yPower ? 1 : -1;
            
            var xFollow = x.worldUnitFollowLevel.Value;
            var yFollow = y.worldUnitFollowLevel.Value;
            if (xFollow != yFollow) 
                return xFollow < yFollow ? 1 : -1;
            
            var xName = Contexts.Meta.TextService.Get(x.worldGDUnit.GDUnit.SkinNameTextID);
            var yName = Contexts.Meta.TextService.Get(y.worldGDUnit.GDUnit.SkinNameTextID);
            // The final tie-break is an ascending string comparison of the localized skin names.
            return xName.CompareTo(yName);
        }
    }

    public class M1BaseUnitComparer : IComparer<WorldEntity>
    {
        private IEnumerable<GameData.JsonObject.UnitAscend> _gdRecipes;
        private IEnumerable<WorldEntity> _unitEntities;
        
        private Dictionary<string, GameData.JsonObject.UnitAscend> _gdRecipeByBaseUnitID;
        private Dictionary<string, int> _unitCountByUnitID;

        /// <summary>
        /// Lookups are built once, so units gained or lost later are not seen by this instance.
        /// </summary>
        public M1BaseUnitComparer()
        {
            _gdRecipes = Contexts.GameData.GameData.GetList<GameData.JsonObject.UnitAscend>();
            _gdRecipeByBaseUnitID = new Dictionary<string, GameData.JsonObject.UnitAscend>();
            foreach (var gdRecipe in _gdRecipes)
            {
                // If several recipes share a baseUnitID, the last one in the list wins.
                _gdRecipeByBaseUnitID[gdRecipe.baseUnitID] = gdRecipe;
            }

            _unitCountByUnitID = new Dictionary<string, int>();
            _unitEntities = Contexts.World.GetGroup(WorldMatcher.WorldUnitGuid).GetEntities();
            foreach (var entity in _unitEntities)
            {
                var unitID = entity.worldGDUnit.GDUnit.id;
                // Counts copies per unit id: three entities with id "A" give a count of 3.
                if (!_unitCountByUnitID.ContainsKey(entity.worldGDUnit.GDUnit.id))
                {
                    _unitCountByUnitID[unitID] = 1;
                }
                else
                {
                    _unitCountByUnitID[unitID]++;
                }
            }
        }

        public int Compare(WorldEntity x, WorldEntity y)
        {
            // Precondition: both units must be the base unit of some recipe, otherwise the indexer
            // throws KeyNotFoundException.
            var xRecipe = _gdRecipeByBaseUnitID[x.worldGDUnit.GDUnit.id];
            var yRecipe = _gdRecipeByBaseUnitID[y.worldGDUnit.GDUnit.id];

            // A fix unit with no owned copies counts as 0. Units whose fix unit has more copies
            // come first.
            var xFixUnitCount = _unitCountByUnitID.ContainsKey(xRecipe.fixUnitID) ? _unitCountByUnitID[xRecipe.fixUnitID] : 0;
            var yFixUnitCount = _unitCountByUnitID.ContainsKey(yRecipe.fixUnitID) ? _unitCountByUnitID[yRecipe.fixUnitID] : 0;

            if (xFixUnitCount != yFixUnitCount)
            {
                return xFixUnitCount < yFixUnitCount ? 1 : -1;
            }

            // The unit's own id is its recipe's base id, so this entry exists when x was in the
            // unit group at construction time.
            var xBaseUnitCount = _unitCountByUnitID[xRecipe.baseUnitID];
            var yBaseUnitCount = _unitCountByUnitID[yRecipe.baseUnitID];

            if (xBaseUnitCount != yBaseUnitCount)
            {
                return xBaseUnitCount < yBaseUnitCount ? 1 : -1;
            }

            var xPower = Contexts.WorldUnitHelperService.GetUnitDefaultPower(x.id.Value);
            var yPower = Contexts.WorldUnitHelperService.GetUnitDefaultPower(y.id.Value);
            if (xPower != yPower) 
                return xPower < yPower ? 1 : -1;
            
            var xFollow = x.worldUnitFollowLevel.Value;
            var yFollow = y.worldUnitFollowLevel.Value;
            if (xFollow != yFollow) 
                return xFollow < yFollow ? 1 : -1;

            var xName = Contexts.Meta.TextService.Get(x.worldGDUnit.GDUnit.SkinNameTextID);
            var yName = Contexts.Meta.TextService.Get(y.worldGDUnit.GDUnit.SkinNameTextID);
            return xName.CompareTo(yName);
        }
    }
    
    public class M1MaterialUnitComparer : IComparer<WorldEntity>
    {
        private Dictionary<string, GameData.JsonObject.UnitAscend> _gdRecipeByBaseUnitID;
        private Dictionary<string, int> _unitCountByUnitID;

        public M1MaterialUnitComparer()
        {
            var gdRecipes = Contexts.GameData.GameData.GetList<GameData.JsonObject.UnitAscend>();
            _gdRecipeByBaseUnitID = new Dictionary<string, GameData.JsonObject.UnitAscend>();
            foreach (var gdRecipe in gdRecipes)
            {
                _gdRecipeByBaseUnitID[gdRecipe.baseUnitID] = gdRecipe;
            }
            
            _unitCountByUnitID = new Dictionary<string, int>();
            foreach (var gdRecipe in gdRecipes)
            {
                // Every base id is seeded with 0, so the lookup at 340 finds an entry even when no
                // copies are owned. The loop below then adds 1 per entity.
                _unitCountByUnitID[gdRecipe.baseUnitID] = 0;
            }

            var unitEntities = Contexts.World.GetGroup(WorldMatcher.WorldUnitGuid).GetEntities();
            foreach (var entity in unitEntities)
            {
                var unitID = entity.worldGDUnit.GDUnit.id;
                if (!_unitCountByUnitID.ContainsKey(entity.worldGDUnit.GDUnit.id))
                {
                    _unitCountByUnitID[unitID] = 1;
                }
                else
                {
                    _unitCountByUnitID[unitID]++;
                }
            }
        }

        public int Compare(WorldEntity x, WorldEntity y)
        {
            var xRecipe = _gdRecipeByBaseUnitID[x.worldGDUnit.GDUnit.id];
            var yRecipe = _gdRecipeByBaseUnitID[y.worldGDUnit.GDUnit.id];

            var xBaseUnitCount = _unitCountByUnitID[xRecipe.baseUnitID];
            var yBaseUnitCount = _unitCountByUnitID[yRecipe.baseUnitID];

            // Unlike the other keys, this one sorts ascending: base counts 1 and 4 return -1, so
            // units with fewer copies come first.
            if (xBaseUnitCount != yBaseUnitCount) return xBaseUnitCount < yBaseUnitCount ? -1 : 1;

            var xPower = Contexts.WorldUnitHelperService.GetUnitDefaultPower(x.id.Value);
            var yPower = Contexts.WorldUnitHelperService.GetUnitDefaultPower(y.id.Value);
            if (xPower != yPower) return xPower < yPower ? 1 : -1;

            var xFollow = x.worldUnitFollowLevel.Value;
            var yFollow = y.worldUnitFollowLevel.Value;
            // Power sorts descending but follow level sorts ascending here. Full ties return 0.
            return xFollow != yFollow ? xFollow < yFollow ? -1 : 1 : 0;
        }
    }

    /// <summary>
    /// Higher default power first, then higher follow level. Units equal on both return 0, so their
    /// order is left to the sort routine.
    /// </summary>
    public class MaterialUnitComparer : IComparer<WorldEntity> {
        public int Compare(WorldEntity x, WorldEntity y) {
            var xPower = Contexts.WorldUnitHelperService.GetUnitDefaultPower(x.id.Value);
            var yPower = Contexts.WorldUnitHelperService.GetUnitDefaultPower(y.id.Value);
            if (xPower != yPower)
                return xPower < yPower ? 1 : -1;

            var xLvl = x.worldUnitFollowLevel.Value;
            var yLvl = y.worldUnitFollowLevel.Value;
            if (xLvl != yLvl)
                return xLvl < yLvl ? 1 : -1;

            return 0;
        }
    }

    public class AscendableUnitSet {
        public int BaseUnitEid;
        public IEnumerable<int> MaterialUnitEids;

        public AscendableUnitSet() {
            BaseUnitEid = -1;
            MaterialUnitEids = null;
        }
    }
}
