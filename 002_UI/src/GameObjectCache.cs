/*
 * Two pools over GameObjectCacheBase that build instances from prefabs. The first wires each
 * instance's destroy event back to Return and resets its entity view on return. The second only
 * loads, and throws when the prefab is missing.
 */
using UnityEngine;
using Spine.Unity;
using Meta;

public class GameObjectCache : GameObjectCacheBase
{
    public GameObjectCache(Transform poolTransform) : base(poolTransform)
    {}

    protected override GameObject Create(string assetBundleName, string path)
    {
        PrefabAsset prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefab(assetBundleName, path);
        GameObject instance = prefabAsset.CreateInst();

        IEntityView view = instance.GetComponent<IEntityView>();

        // The pool key captured here is the id passed to Get, so a destroyed view goes back to the
        // same stack.
        view.EntityDestroyedEvent += (sender, args) => Return(path, args.GameObject);

        return instance;
    }
    protected override void Reset(string id, GameObject go)
    {
        go.GetComponent<IEntityView>().Reset();

        base.Reset(id, go);
    }
}

public class GameObjectCacheByType : GameObjectCacheBase
{
    public GameObjectCacheByType(Transform poolTransform) : base(poolTransform)
    {}

    protected override GameObject Create(string assetBundleName, string path)
    {
        PrefabAsset prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefab(assetBundleName, path);
        if (prefabAsset == null)
        {
            throw new FFException("failed to load " + path);
        }
        GameObject instance = prefabAsset.CreateInst();

        return instance;
    }

}
