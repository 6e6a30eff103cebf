/*
 * Wraps a prefab so its instances come out without Unity's "(Clone)" name suffix and each creation
 * is counted under the instance's name.
 */
using System;
using GameConsts;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Meta
{
    public class PrefabAsset
    {
        private readonly GameObject _prefab;
        private readonly string     _assetPath;

        public PrefabAsset(GameObject prefab, string assetPath = null)
        {
            _prefab    = prefab;
            _assetPath = assetPath;
        }
        
        public GameObject CreateInst(Transform parent=null, bool worldPositionStays=false)
        {
            var v = Object.Instantiate(_prefab, parent, worldPositionStays);
            v.name = v.name.Replace("(Clone)", "");
            
            // Counts after the rename, so the count is recorded under the prefab's plain name.
            OptimizationValue.AddObjCacheCount(v.name, "PrefabAsset", "create", true);
            
            return v;
        }
    }
}
