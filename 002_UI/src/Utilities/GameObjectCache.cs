/*
 * Pools instantiated prefabs under keys made of the asset bundle name, '#', and the path. One live
 * instance acts as the holder. Get pops a pooled object for the key, or loads and instantiates the
 * prefab and stamps a GameObjectHeader on it. Return routes the object to the live instance, which
 * deactivates it, pushes it under its header key and reparents it under itself. The pool
 * dictionary is static, so all instances share it, and it is emptied when the live instance is
 * destroyed.
 */
using System.Collections.Generic;
using GameConsts;
using Meta;
using UnityEngine;
using UnityEngine.Profiling;

namespace Utilities
{
    public class GameObjectCache : MonoBehaviour, IGameObjectCache
	{
		/// <summary>
		/// 1. ObjectCache 設置成Monobehavour是為了可以在同一個地方管理所有GameObject抑留池。
		/// 2. ObjectCache 是Scene層級的物件。如果一個scene有多個ObjectCache，就將他們刪掉。
		/// </summary>
		public static GameObjectCache Instance { get; private set; }

		public static bool IsAlive => Instance;

		private void Awake()
		{
			// A second cache destroys its own GameObject, so all returned objects end up on a
			// single holder.
			if (Instance && Instance.gameObject != gameObject)
			{
				Destroy(gameObject);
				return;
			}

			Instance = this;
			// The holder is kept inactive, so pooled children reparented under it stay hidden.
			gameObject.SetActive(false);
		}

		protected virtual void OnDestroy()
		{
			if (Instance.gameObject == gameObject)
			{
				Instance = null;
				_objects.Clear();
			}
		}

        /// <summary>
        /// 開啟或創建一個GameObject
        /// </summary>
		protected GameObject Create(string assetBundleName, string path, Transform newParent = null, bool worldPositionStays = false)
		{
            var prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefab(assetBundleName, path);

            if (prefabAsset == null)
            {
                return null;
            }

            var gObj = prefabAsset.CreateInst(newParent, worldPositionStays);
            var gHeader = gObj.GetComponent<GameObjectHeader>();
            if (gHeader == null)
            {
                gHeader = gObj.AddComponent<GameObjectHeader>();
            }

            gHeader.AssetBundleName = assetBundleName;
            gHeader.Path = path;

            return gObj;
		}

        /// <summary>
        /// 從此抑留池中獲得一個GameObject
        /// </summary>
		public GameObject Get(string assetbundleName, string path, Transform newParent = null, bool worldPositionStays = false)
		{
			GameObject obj;

			// Example: bundle "ui" and path "icon" give the key "ui#icon". This is the same string
			// GameObjectHeader.GetGameObjectType builds for objects made by Create, so a returned
			// object lands in the stack that Get reads.
			var key = assetbundleName + "#" + path;
			if (_objects.ContainsKey(key) && _objects[key].Count > 0)
			{
				obj = _objects[key].Pop();

				if (newParent)
				{
					obj.transform.SetParent(newParent, worldPositionStays);
				}
				else
				{
					obj.gameObject.SetActive(true);
				}
			}
			else
			{
				obj = Create(assetbundleName, path, newParent, worldPositionStays);

				//不盡然會用完請一定要歸還，但如果本來物件為無效物件，應該也不需要deactive了吧。
				if (obj != null && newParent)
				{
					obj.gameObject.SetActive(false);
				}
			}
            return obj;
		}

        /// <summary>
        /// 把object回收至ObjectCache
        /// </summary>
		public void Return(GameObject obj)
		{
			if (obj == null || !obj.gameObject)
			{
				return;
			}

			// With no live instance there is nowhere to keep the object, so it is destroyed.
			if (Instance == null)
			{
				Destroy(obj.gameObject);
				return;
			}

			Instance.ReturnObj(obj);
		}

        protected virtual void ReturnObj(GameObject obj)
        {
            var gHeader = obj.GetComponent<GameObjectHeader>();
			// An object without a header has no key and cannot be pooled, so it is destroyed.
			if (gHeader == null)
			{
				Destroy(obj);
				return;
			}

			obj.gameObject.SetActive(false);

			var gameObjectType = gHeader.GetGameObjectType();

			if (!_objects.ContainsKey(gameObjectType))
			{
				_objects[gameObjectType] = new Stack<GameObject>();
			}
			_objects[gameObjectType].Push(obj);

			OptimizationValue.AddObjCacheCount(obj.name, "PrefabAsset", "return", true);
            obj.transform.SetParent(Instance.transform, false);
		}

		public void Clear()
		{

		}

		protected static Dictionary<string, Stack<GameObject>> _objects = new Dictionary<string, Stack<GameObject>>();
	}
}
