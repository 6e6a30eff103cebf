 /*
  * Caches ScriptableObjects by bundle and path so each key is loaded through the asset service
  * only once.
  */
 using System.Collections.Generic;
 using FF.Types.Valu;
 using UnityEngine;
 
 namespace Meta
 {
     public class UnityStaticSOLoader
     {
         readonly IUnityAssetService _assetService;
         readonly Dictionary<string, ScriptableObject> _staticSOs;
 
         public UnityStaticSOLoader(IUnityAssetService assetService)
         {
             _assetService = assetService;
             _staticSOs = new Dictionary<string, ScriptableObject>();
         }
 
         public T GetStaticSO<T>(string assetBundleName, string pathInTypes) where T : ScriptableObject
         {
             var key = assetBundleName + "_" + pathInTypes;
             // The key is bundle and path joined by "_". A failed load is cached as null too, so
             // later calls with that key return null without trying again.
             if (!_staticSOs.TryGetValue(key, out var so))
             {
                 var path = AssetBundleUtil.CreateResourcePath(assetBundleName, pathInTypes);
                 so = _assetService.LoadAssetSO<T>(assetBundleName, pathInTypes);
                 if (so == null)
                 {
                     Debug.LogErrorFormat("Failed to load static SO: {0}", path);
                 }
                 _staticSOs[key] = so;
             }
 
             // The cached object must be exactly of type T; a subclass of T, or a request for a
             // different type under the same key, returns null.
             if (so != null && so.GetType() == typeof(T))
             {
                 return (T)so;
             }
 
             return null;
         }
     }
 }
