/*
 * Defines the asset-loading contract for Unity AssetBundles, together with the progress and
 * completion callbacks it reports through. Server downloads report a progress rate, a per-file
 * count, and a final success flag with an error message. Bundle loads report cur/total progress
 * and then completion. Callers either load whole bundles with callbacks or fetch single assets,
 * ScriptableObjects and prefabs by bundle name and path.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Meta
{
    public delegate void AssetDataLoaded(AssetBundle assetBundle);
    public delegate void AssetFinishedMultiDownload(bool success, string errmsg);
    public delegate void AssetFinishedMultiDownloadFile(int count);
    public delegate void AssetLoaded();
    public delegate void AssetLoading(int cur, int total);
    public delegate void AssetUpdateMultiDownload(float rate);

    public interface IUnityAssetService
    {
        void StartDownloadAssetsFromServerMulti(AssetUpdateMultiDownload updateDownloading, AssetFinishedMultiDownloadFile fileDownloadFinished, AssetFinishedMultiDownload downloadFinished);
        void StartLoadAllAssetsInABs(IEnumerable<string> abNames, AssetLoading assetLoading, AssetLoaded assetLoaded);
        string[] GetAllAssetNamesInAB(string abName);
        /// <summary>
        /// Object here is UnityEngine.Object, because System is not imported in this file.
        /// </summary>
        T LoadAsset<T>(string assetBundleName, string path, string fileExtension) where T : Object;
        T LoadAssetSO<T>(string assetBundleName, string path) where T : ScriptableObject;
        PrefabAsset LoadAssetPrefab(string assetBundleName, string subPath);
        PrefabAsset LoadAssetPrefabUI(string subPath);
        /// <summary>
        /// Hands back a Unity AsyncOperation rather than the prefab, so the caller must wait on it.
        /// </summary>
        AsyncOperation LoadAssetPrefabAsync(string assetBundleName, string subPath);
        T GetStaticSO<T>(string assetBundleName, string path) where T : ScriptableObject;
        /// <summary>
        /// assetLoading defaults to null, so progress reporting may be omitted; its parameter order
        /// is the reverse of StartLoadAllAssetsInABs.
        /// </summary>
        void CallLoadAssetBundle(IEnumerable<string> assetBundleNames, AssetLoaded assetLoaded, AssetLoading assetLoading = null);
        void CallUnloadAssetBundle(IEnumerable<string> assetBundleNames, AssetLoaded assetLoaded);
    }
}
