/*
 * Attaches to the sibling WorldEntityHolder and, whenever that holder's entity is replaced, reads
 * the new unit's game data. The asset service is fetched once, in Awake.
 */
using GameData.JsonObject;
using Meta;
using UnityEngine;


namespace UI.Unit
{
    [RequireComponent(typeof(WorldEntityHolder))]
    public class Rarity : MonoBehaviour
    {
        private IUnityAssetService _assetService;
        private WorldEntityHolder _worldEntityHolder;
        public bool isAbbreviation;
        
        void Awake()
        {
            _assetService = Contexts.Meta.AssetService;
            _worldEntityHolder = GetComponent<WorldEntityHolder>();
            _worldEntityHolder.OnEntityReplace += OnEntitySet;
        }

        
        public void OnEntitySet(WorldEntity prevEntity)
        {
            var entity = this._worldEntityHolder.Entity;
            // An empty holder returns before any game data is read.
            if (entity == null)
                return;
            
            GameData.JsonObject.Unit unit = entity.worldGDUnit.GDUnit;
        }

    }
}
