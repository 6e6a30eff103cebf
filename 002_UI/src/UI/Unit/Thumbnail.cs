/*
 * Shows a unit thumbnail prefab as the only child of this object. Whenever the WorldEntityHolder,
 * if present, gets a new entity, the old children are destroyed first.
 */
using FF;
using UnityEngine;
using Utilities;

namespace UI.Unit
{
    public class Thumbnail : MonoBehaviour
    {
        private Meta.IUnityAssetService _assetService;
        private WorldEntityHolder _worldEntityHolder;

        private void Awake()
        {
            _assetService = Contexts.Meta.AssetService;
            _worldEntityHolder = GetComponent<WorldEntityHolder>();

            if (_worldEntityHolder != null)
            {
                _worldEntityHolder.OnEntityReplace += OnEntityReplace;
            }            
        }

        private void OnEntityReplace(WorldEntity prevEntity)
        {
            WorldEntity entity = _worldEntityHolder.Entity;
            if (entity == null)
            {
                return;
            }

            gameObject.DestroyAllChildren();

            SetThumbnail(entity.worldGDUnit.GDUnit.thumbnailPrefabPath);
        }

        public void SetThumbnail(string thumbnailPrefabPath)
        {
            // Drops everything up to and including the first '/': "a/b/c" becomes "b/c". With no
            // slash, IndexOf returns -1, so the whole string is kept.
            string path = thumbnailPrefabPath.Substring(thumbnailPrefabPath.IndexOf('/') + 1);

            Meta.PrefabAsset prefab = _assetService.LoadAssetPrefab("ui_uniticonthumbnail", path ?? "");
            // Called directly, this doesn't clear earlier children; only OnEntityReplace does that
            // first.
            prefab.CreateInst(transform, false);
        }
    }
}
