/*
 * Pools prefab instances keyed by bundle name and sub-path. Each instance carries an ObjectFromSPA
 * tag holding its key, so PreReturn can file it back under that key. A tagged object destroyed
 * while the pool is alive, and not flagged by the pool, logs a warning, or throws on devtest
 * builds. The pool's own OnDestroy flags its children first. SPAPool is a static front for the
 * shared pool instance.
 */
using System;
using Meta;
using UnityEngine;
using Utilities;
using FENVOLIA.Unity;

namespace UI.Asset
{
    [DisallowMultipleComponent]
    public class ObjectFromSPA : MonoBehaviour
    {
        public string BundleName;
        public string SubPath;
        public bool DestroyedByPool { get; set; }

        protected void OnDestroy()
        {
            // Once the pool is gone, destruction is no longer checked.
            if (!StatelessPrefabAssetPool.IsAlive)
                return;

            if (DestroyedByPool) 
                return;//무시

            string msg = string.Format("{0} in {1} is being destroyed. This object should be returned to pool before destroyed.",
                typeof(ObjectFromSPA), gameObject.GetPath());

            if (Build.BuildType == "devtest")
            {
                // On devtest builds the message is thrown instead of logged.
                throw new FFException(msg);
            }

            Debug.LogWarning(msg);
        }
    }

    /// <summary>
    /// Stateless: 오브젝트 Get시 초기화, Return시 초기화x (AssetKey <-> 오브젝트의 1:N 관계)
    /// </summary>
    public class StatelessPrefabAssetPool : GameObjectPool<BundleAndPath, ObjectFromSPA>
    {
        public static StatelessPrefabAssetPool Instance
        {
            get { return BaseInstance as StatelessPrefabAssetPool; }
        }

        public ObjectFromSPA GetUIObject(string bundleName, string subPath, Transform newParent = null, bool worldPositionStays = false)
        {
            return Get(new BundleAndPath(bundleName, subPath), newParent, worldPositionStays);
        }

        /// <summary>
        /// Overload that fixes the bundle to "ui".
        /// </summary>
        public ObjectFromSPA GetUIObject(string subPath, Transform newParent = null, bool worldPositionStays = false)
        {
            return Get(new BundleAndPath("ui", subPath), newParent, worldPositionStays);
        }

        protected override ObjectFromSPA Create(BundleAndPath bundleAndPath, Transform newParent = null, bool worldPositionStays = false)
        {
            // A missing prefab yields null, so callers of Get receive null in that case.
            PrefabAsset pa = Contexts.Meta.AssetService.LoadAssetPrefab(bundleAndPath.Item1, bundleAndPath.Item2);
            if (pa == null)
            {
                // 런타임에러가 발생하지 않도록 수정(SRO-19937) 
                return null;
            }

            GameObject inst = pa.CreateInst(newParent ? newParent : transform, worldPositionStays);

            // Prefabs without the tag get one added, and the key is then written to it so
            // PreReturn can read it back.
            if (!inst.GetComponent<ObjectFromSPA>())
                inst.AddComponent<ObjectFromSPA>();

            ObjectFromSPA piai = inst.GetComponent<ObjectFromSPA>();
            piai.BundleName = bundleAndPath.Item1;
            piai.SubPath = bundleAndPath.Item2;
            
            return piai;
        }

        protected override BundleAndPath PreReturn(ObjectFromSPA pai)
        {
            // An empty key means the tag was cleared or the object never came from this pool, and
            // the return is refused with an exception.
            if (string.IsNullOrEmpty(pai.BundleName) ||
                string.IsNullOrEmpty(pai.SubPath))
            {
                throw new FFException(string.Format("BundleName or SubPath for PrefabAssetInfo component is empty. " +
                    "(cleared? or returning non-pool object? - {0}", pai));
            }
               
            return new BundleAndPath(pai.BundleName, pai.SubPath);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Inactive children are included, and each is flagged before Destroy so its own
            // OnDestroy does not report it.
            ObjectFromSPA[] objs = GetComponentsInChildren<ObjectFromSPA>(true);
            foreach (var obj in objs)
            {
                obj.DestroyedByPool = true;
                Destroy(obj.gameObject);
            }
        }
    }

    public static class SPAPool
    {
        /// <summary>
        /// 풀링 된 UI 오브젝트를 가져온다.
        /// 풀링 된 오브젝트이기 때문에, 오브젝트가 없는 경우 새로 생성해서 준다.
        /// 오브젝트가 없는 경우에는 PrefabAsset에서 가져온다.
        /// </summary>
        public static ObjectFromSPA GetUI(string bundleName, string subPath, Transform newParent = null, bool worldPositionStays = false)
        {
            return StatelessPrefabAssetPool.Instance.GetUIObject(bundleName, subPath, newParent, worldPositionStays);
        }

        /// <summary>
        /// 풀링 된 UI 오브젝트를 가져온다.
        /// 풀링 된 오브젝트이기 때문에, 오브젝트가 없는 경우 새로 생성해서 준다.
        /// 오브젝트가 없는 경우에는 PrefabAsset에서 가져온다.        
        /// </summary>
        public static ObjectFromSPA GetUI(string subPath, Transform newParent = null, bool worldPositionStays = false)
        {
            return StatelessPrefabAssetPool.Instance.GetUIObject(subPath, newParent, worldPositionStays);
        }

        /// <summary>
        /// The reference is taken by ref so the caller's variable is nulled after the object goes
        /// back.
        /// </summary>
        public static void Return(ref ObjectFromSPA obj)
        {
            StatelessPrefabAssetPool.Return(obj);
            obj = null;
        }
    }
    
    /// <summary>
    /// Tuple gives value equality on both strings, so a new key built by GetUIObject matches the
    /// one PreReturn builds.
    /// </summary>
    public class BundleAndPath : Tuple<string, string>
    {
        public string Bundle { get { return Item1; } }
        public string SubPath { get { return Item2; } }

        public BundleAndPath(string item1, string item2) : base(item1, item2)
        {
        }
    }
}
