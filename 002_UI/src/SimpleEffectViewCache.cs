/*
 * Pools effects by wrapping the requested effect prefab inside a shared SimpleEffect base object
 * that carries a view of type T. The view's lifetime-finished event returns the object to this
 * pool.
 */
using UnityEngine;
using Spine.Unity;
using Meta;
using Views.Effect;


public class SimpleEffectViewCache<T> : GameObjectCacheBase where T : SimpleEffectView
{
    public SimpleEffectViewCache(Transform poolTransform) : base(poolTransform)
    {}

    protected override GameObject Create(string assetBundleName, string path)
    {
        PrefabAsset simpleEffectPrefab = Contexts.Meta.AssetService.LoadAssetPrefab("effects", "SimpleEffect");
        GameObject baseEffectObj = simpleEffectPrefab.CreateInst();

        PrefabAsset effectPrefab = Contexts.Meta.AssetService.LoadAssetPrefab(assetBundleName, path);
        // If the effect prefab is missing, the bare base object is returned with no T view added
        // and no return hook.
        if (effectPrefab != null)
        {
            var effectObj = effectPrefab.CreateInst();
            T cloneSimpleEffectView = baseEffectObj.AddComponent<T>();
            cloneSimpleEffectView.SetEffect(path, effectObj);
            cloneSimpleEffectView.LifeTimeFinishedEvent += (gameObject) => this.Return(path, gameObject);
        }

        return baseEffectObj;
    }
    protected override void Reset(string id, GameObject go)
    {
        SimpleEffectView cloneSimpleEffectView = go.GetComponent<SimpleEffectView>();
        cloneSimpleEffectView.Reset();

        base.Reset(id, go);
    }
}
