/*
 * Implements the same asset-service contract as the bundle service, but reads every asset from
 * Resources through the path AssetBundleUtil builds for a bundle and asset. Download and bundle
 * load or unload calls only report completion, with no work done. The asset loaders map each
 * bundle name to its Resources folder, so callers work unchanged whichever service is in use.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FF.Types.Valu;
using UnityEngine;
using Utilities;

namespace Meta
{
    /// <summary>
    /// Assets straight from Resources, in the folder of their bundle (AssetBundleUtil.CreateResourcePath), as the
    /// editor keeps them: nothing is downloaded and bundles need no loading.
    /// </summary>
    public class UnityResourcesService : UnityAssetServiceBase, IUnityAssetService
    {
        UnityStaticSOLoader _soLoader;

        public void StartDownloadAssetsFromServerMulti(AssetUpdateMultiDownload updateDownloading, AssetFinishedMultiDownloadFile fileDownloadFinished, AssetFinishedMultiDownload downloadFinished)
        {
            // Reports full progress and success at once inside this call, without per-file
            // callbacks, since nothing is fetched.
            updateDownloading(1f);
            downloadFinished(true, null);
        }

        public void StartLoadAllAssetsInABs(IEnumerable<string> abNames, AssetLoading assetLoading, AssetLoaded assetLoaded)
        {
            StartCoroutine(LoadAllAssets(abNames.ToList(), assetLoading, assetLoaded));
        }

        IEnumerator LoadAllAssets(List<string> abNames, AssetLoading assetLoading, AssetLoaded assetLoaded)
        {
            for (int i = 0; i < abNames.Count; i++)
            {
                // Loads everything under the bundle's Resources folder and drops the result. Each
                // bundle takes one frame, and progress is reported before that frame's yield.
                Resources.LoadAll(AssetBundleUtil.GetABData(abNames[i]).path);
                assetLoading?.Invoke(i + 1, abNames.Count);
                yield return null;
            }
            assetLoaded?.Invoke();
        }

        public string[] GetAllAssetNamesInAB(string abName)
        {
            // Loads every asset in the folder just to read names. These are object names, whereas
            // the bundle service returns the names stored in the bundle.
            return Resources.LoadAll(AssetBundleUtil.GetABData(abName).path).Select(o => o.name).ToArray();
        }

        public T LoadAsset<T>(string assetBundleName, string path, string fileExtension) where T : Object
        {
            // fileExtension is ignored because Resources paths carry no extension.
            return Resources.Load<T>(AssetBundleUtil.CreateResourcePath(assetBundleName, path));
        }

        public T LoadAssetSO<T>(string assetBundleName, string path) where T : ScriptableObject
        {
            return LoadAsset<T>(assetBundleName, path, UnityResourceFileExtensions.ScriptableObject);
        }

        public PrefabAsset LoadAssetPrefab(string assetBundleName, string subPath)
        {
            // The same base-class check and setup as the bundle service, so prefabs from either
            // source are prepared alike.
            CheckPrefabPathValid(assetBundleName, subPath);
            var prefab = LoadAsset<GameObject>(assetBundleName, subPath, UnityResourceFileExtensions.Prefab);
            if (prefab == null)
                return null;
            SetupWorldRenderersForResT(assetBundleName, prefab);
            SetupAnimatorUpdateModeUnscaledForUI(assetBundleName, prefab);
            return new PrefabAsset(prefab, subPath);
        }

        public PrefabAsset LoadAssetPrefabUI(string subPath)
        {
            return LoadAssetPrefab(UnityResourceHelper.UI, subPath);
        }

        public AsyncOperation LoadAssetPrefabAsync(string assetBundleName, string subPath)
        {
            // Unlike the bundle service, this never returns null; a missing asset shows up only in
            // the finished request.
            return Resources.LoadAsync<GameObject>(AssetBundleUtil.CreateResourcePath(assetBundleName, subPath));
        }

        public T GetStaticSO<T>(string assetBundleName, string path) where T : ScriptableObject
        {
            // Created on first use and bound to this service, so static scriptable objects come
            // from Resources.
            _soLoader ??= new UnityStaticSOLoader(this);
            return _soLoader.GetStaticSO<T>(assetBundleName, path);
        }

        public void CallLoadAssetBundle(IEnumerable<string> assetBundleNames, AssetLoaded assetLoaded, AssetLoading assetLoading = null)
        {
            // Enumerates the names only to count them. Dependencies are not expanded, and progress
            // jumps straight to count of count.
            var count = assetBundleNames.Count();
            assetLoading?.Invoke(count, count);
            assetLoaded?.Invoke();
        }

        public void CallUnloadAssetBundle(IEnumerable<string> assetBundleNames, AssetLoaded assetLoaded)
        {
            // Nothing is loaded, so unloading only reports completion, synchronously.
            assetLoaded?.Invoke();
        }
    }
}
