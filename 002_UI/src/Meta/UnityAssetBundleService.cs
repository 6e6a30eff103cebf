/*
 * Serves assets from Unity asset bundles. It resolves each bundle to either the built-in copy in
 * StreamingAssets or the downloaded copy in persistent data. Bundles are opened synchronously on
 * first use through GetBundle, or asynchronously in batches through CallLoadAssetBundle, and both
 * paths share the _bundles cache until CallUnloadAssetBundle drops an entry. Downloads compare the
 * game data's AssetBundleHash rows against the saved .hash files and fetch only the missing or
 * changed bundles, all at once. The loaders then take assets from the open bundles by name plus
 * file extension.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FF.Types.Valu;
using GameData.JsonObject;
using UnityEngine;
using Utilities;

namespace Meta
{
    /// <summary>
    /// Assets from asset bundles: the built-in bundles ship in StreamingAssets/ab/{name}, the others (the game
    /// data's AssetBundleHash rows of this build) are downloaded from the bundle host (LocalConfig.assetBundle.baseUrl)
    /// into persistentDataPath/ab/{name}, with their hash in {name}.hash.
    /// With assetBundle.forceBuiltIn every bundle is taken from the built-in folder and nothing is downloaded.
    /// A bundle is opened on first use and kept until it is unloaded.
    /// </summary>
    public class UnityAssetBundleService : UnityAssetServiceBase, IUnityAssetService
    {
        /// <summary>
        /// Open bundles by name. A null value means the last open failed; every reader treats null
        /// like a missing entry, so the next use retries the open.
        /// </summary>
        readonly Dictionary<string, AssetBundle> _bundles = new Dictionary<string, AssetBundle>();
        UnityStaticSOLoader _soLoader;

        /// <summary>
        /// Read from the local config on every call, so a config change applies to the next path
        /// lookup or download.
        /// </summary>
        static bool ForceBuiltIn
        {
            get { return Contexts.Meta.LocalConfigService.LocalConfig.assetBundle.forceBuiltIn; }
        }

        static string DownloadedPath(string abName)
        {
            return Path.Combine(Application.persistentDataPath, "ab", abName);
        }

        static string BundlePath(string abName)
        {
            // Built-in bundles, or every bundle under forceBuiltIn, never read from the download
            // folder, even if a downloaded copy exists there.
            if (ForceBuiltIn || UnityResourceHelper.IsBuiltIn(abName))
                return Path.Combine(Application.streamingAssetsPath, "ab", abName);
            return DownloadedPath(abName);
        }

        AssetBundle GetBundle(string abName)
        {
            // Also reopens when the cached value is null, which covers both a failed earlier load
            // and an unloaded or destroyed bundle.
            if (!_bundles.TryGetValue(abName, out var bundle) || bundle == null)
            {
                // Synchronous load on the calling frame. The result is cached even when null, so a
                // missing file yields null to every caller until it appears.
                bundle = AssetBundle.LoadFromFile(BundlePath(abName));
                _bundles[abName] = bundle;
            }
            return bundle;
        }

        public void StartDownloadAssetsFromServerMulti(AssetUpdateMultiDownload updateDownloading, AssetFinishedMultiDownloadFile fileDownloadFinished, AssetFinishedMultiDownload downloadFinished)
        {
            // The bundles of this build listed in the game data; one already saved with the same hash is kept.
            var states = ForceBuiltIn
                ? new List<ABDownloadState>()
                : Contexts.GameData.GetList<AssetBundleHash>()
                    .FindAll(h => h.IsFor(Build.PlayerPlatform, Build.VerMJ, Build.VerMN1, Build.VerMN2, Build.BuildNo) && !IsDownloaded(h))
                    .Select(h => new ABDownloadState(h)).ToList();
            // Unity runs a coroutine up to its first yield inside StartCoroutine. With no bundles
            // to fetch, the finish callbacks therefore fire before this method returns.
            StartCoroutine(DownloadBundles(states, updateDownloading, fileDownloadFinished, downloadFinished));
        }

        static bool IsDownloaded(AssetBundleHash abHash)
        {
            var hashPath = DownloadedPath(abHash.name) + ".hash";
            // A bundle counts as present only if its file exists and its saved hash text matches
            // the row's hash exactly. Any mismatch causes a re-download.
            return File.Exists(DownloadedPath(abHash.name)) && File.Exists(hashPath) && File.ReadAllText(hashPath) == abHash.hash;
        }

        /// <summary>
        /// All bundles download at once; progress is the share of the total size done, and the run fails when any
        /// bundle failed.
        /// </summary>
        IEnumerator DownloadBundles(List<ABDownloadState> states, AssetUpdateMultiDownload updateDownloading, AssetFinishedMultiDownloadFile fileDownloadFinished, AssetFinishedMultiDownload downloadFinished)
        {
            // Every download is started before progress is tracked, so they run in parallel rather
            // than one after another.
            foreach (var state in states)
                state.Coroutine = StartCoroutine(DownloadBundle(state));
            // Sizes come from the hash rows, not from the server, so progress is relative to the
            // sizes listed in the game data.
            long total = states.Sum(s => s.ABHash.size);
            int finished = 0;
            while (finished < states.Count)
            {
                yield return null;
                // Guards the division: when every listed size is 0, no fractional progress is
                // sent, and only the final 1f is sent on success.
                if (total > 0)
                    updateDownloading((float)states.Sum(s => s.SizeDone) / total);
                // fileDownloadFinished gets a running count rather than a bundle name, and is
                // called once per newly finished bundle even when several finish in one frame. For
                // example, with 3 bundles of which 2 finish in the same frame, it is called with 1
                // and then 2.
                while (finished < states.Count(s => s.Finished))
                    fileDownloadFinished(++finished);
            }
            // Waits for all bundles, failed ones included, then reports only the first failure by
            // name. Bundles that succeeded stay saved on disk.
            var failed = states.FirstOrDefault(s => !s.Success);
            if (failed != null)
            {
                downloadFinished(false, "download failed: " + failed.ABHash.name);
                yield break;
            }
            // Full progress is reported only on success; a failed run ends with the failure
            // callback alone.
            updateDownloading(1f);
            downloadFinished(true, null);
        }

        IEnumerator DownloadBundle(ABDownloadState state)
        {
            var abName = state.ABHash.name;
            // The URL is the configured base URL with the bundle name appended directly, so the
            // base must carry its own trailing separator.
            FF.GameInst.Downloader.SendBinaryRequest(Contexts.Meta.LocalConfigService.LocalConfig.assetBundle.baseUrl + abName,
                (progress) => state.Rate = progress,
                (success, bytes) =>
                {
                    if (success)
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(DownloadedPath(abName)));
                        // The bundle bytes are written before the hash file. If the process stops
                        // in between, the old or missing hash no longer matches, so IsDownloaded
                        // treats the bundle as stale and downloads it again.
                        File.WriteAllBytes(DownloadedPath(abName), bytes);
                        File.WriteAllText(DownloadedPath(abName) + ".hash", state.ABHash.hash);
                        state.Rate = 1f;
                    }
                    // Success is set before Finished, so DownloadBundles sees the final Success
                    // value whenever it counts the bundle as finished.
                    state.Success = success;
                    state.Finished = true;
                });
            // Keeps this coroutine alive until the request's callback runs; DownloadBundles itself
            // watches Finished rather than this coroutine.
            yield return new WaitUntil(() => state.Finished);
        }

        public void StartLoadAllAssetsInABs(IEnumerable<string> abNames, AssetLoading assetLoading, AssetLoaded assetLoaded)
        {
            StartCoroutine(LoadAllAssets(abNames.ToList(), assetLoading, assetLoaded));
        }

        IEnumerator LoadAllAssets(List<string> abNames, AssetLoading assetLoading, AssetLoaded assetLoaded)
        {
            for (int i = 0; i < abNames.Count; i++)
            {
                // Opens each bundle synchronously through the shared cache; a bundle that cannot
                // be opened is skipped but still counts toward progress.
                var bundle = GetBundle(abNames[i]);
                if (bundle != null)
                {
                    var request = bundle.LoadAllAssetsAsync();
                    // The loaded assets are not returned; loading them all ahead of time is the
                    // only effect this step has.
                    yield return request;
                }
                assetLoading?.Invoke(i + 1, abNames.Count);
            }
            assetLoaded?.Invoke();
        }

        public string[] GetAllAssetNamesInAB(string abName)
        {
            var bundle = GetBundle(abName);
            // An unopenable bundle yields an empty array rather than null.
            return bundle != null ? bundle.GetAllAssetNames() : new string[0];
        }

        public T LoadAsset<T>(string assetBundleName, string path, string fileExtension) where T : Object
        {
            var bundle = GetBundle(assetBundleName);
            // The asset is looked up by path plus extension, e.g. "x" and ".prefab" become
            // "x.prefab". A missing bundle or asset gives null.
            return bundle != null ? bundle.LoadAsset<T>(path + fileExtension) : null;
        }

        public T LoadAssetSO<T>(string assetBundleName, string path) where T : ScriptableObject
        {
            return LoadAsset<T>(assetBundleName, path, UnityResourceFileExtensions.ScriptableObject);
        }

        public PrefabAsset LoadAssetPrefab(string assetBundleName, string subPath)
        {
            // The path check and both setup steps come from UnityAssetServiceBase; the setup steps
            // run only on a prefab that was found.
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
            var bundle = GetBundle(assetBundleName);
            // Returns null when the bundle cannot be opened, so callers must check before waiting
            // on the operation.
            return bundle != null ? bundle.LoadAssetAsync<GameObject>(subPath + UnityResourceFileExtensions.Prefab) : null;
        }

        public T GetStaticSO<T>(string assetBundleName, string path) where T : ScriptableObject
        {
            // The loader is made on first use and bound to this service, so it loads through the
            // same bundle cache.
            _soLoader ??= new UnityStaticSOLoader(this);
            return _soLoader.GetStaticSO<T>(assetBundleName, path);
        }

        public void CallLoadAssetBundle(IEnumerable<string> assetBundleNames, AssetLoaded assetLoaded, AssetLoading assetLoading = null)
        {
            // Loads the names returned by AssetBundleUtil.GetAllLoadABNamesWithDependency for the
            // requested bundles, not only the requested names.
            StartCoroutine(LoadBundles(AssetBundleUtil.GetAllLoadABNamesWithDependency(assetBundleNames), assetLoaded, assetLoading));
        }

        IEnumerator LoadBundles(List<string> abNames, AssetLoaded assetLoaded, AssetLoading assetLoading)
        {
            // asynchronous, as Unity's loads are: the bundles are handed over on a later frame, also when already open
            yield return null;
            for (int i = 0; i < abNames.Count; i++)
            {
                // Bundles already in the cache are not reopened but still count toward progress.
                if (!_bundles.TryGetValue(abNames[i], out var loaded) || loaded == null)
                {
                    var request = AssetBundle.LoadFromFileAsync(BundlePath(abNames[i]));
                    yield return request;
                    // The result is cached even when the async load failed and gave null, so the
                    // next use retries the open.
                    _bundles[abNames[i]] = request.assetBundle;
                }
                assetLoading?.Invoke(i + 1, abNames.Count);
            }
            assetLoaded?.Invoke();
        }

        public void CallUnloadAssetBundle(IEnumerable<string> assetBundleNames, AssetLoaded assetLoaded)
        {
            foreach (var abName in assetBundleNames)
            {
                if (_bundles.TryGetValue(abName, out var bundle) && bundle != null)
                    bundle.Unload(false);
                // Removed even when the cached value was null, so the next use opens the bundle
                // afresh.
                _bundles.Remove(abName);
            }
            // Unlike loading, the unload finishes and reports synchronously within this call.
            assetLoaded?.Invoke();
        }
    }
}
