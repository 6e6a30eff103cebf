/*
 * Pools prefab instances for background entity views: Create loads and instantiates a prefab and
 * hooks its destroy event so the object goes back to the pool under its path, and Reset clears the
 * view before the base pooling reset.
 */
using System;
using UnityEngine;

namespace Views.Cache
{
	public class BackgroundViewCache : GameObjectCacheBase
	{
        public BackgroundViewCache(Transform poolTransform) : base(poolTransform)
        {
        }

        protected override GameObject Create(string assetBundleName, string path)
		{
			var go = Contexts.Meta.AssetService.LoadAssetPrefab(assetBundleName, path).CreateInst(null, false);
			var entityView = go.GetComponent<IEntityView>();
			entityView.EntityDestroyedEvent += new EventHandler<EntityDestroyedEventArgs>((sender, args) =>
			{
				Return(path, args.GameObject);
			});
			
			return go;
		}

		protected override void Reset(string id, GameObject go)
		{
			var entityView = go.GetComponent<IEntityView>();
			entityView.Reset();
			base.Reset(id, go);
		}
	}
}
