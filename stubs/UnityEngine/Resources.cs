// Stand-in for the Unity engine (UnityEngine.Resources, AssetBundle, AssetBundleManifest): assets by name are blank
// placeholders from AssetFactory; a bundle is a file or folder on disk whose asset names are its files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>Folder whose files back TextAsset loads (env UNITY_RESOURCES, else StreamingAssets/../Resources).</summary>
        public static string Folder => Environment.GetEnvironmentVariable("UNITY_RESOURCES") ?? Path.Combine(Path.GetDirectoryName(Application.streamingAssetsPath.TrimEnd('/', '\\')) ?? ".", "Resources");

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type systemTypeInstance)
        {
            // For Object, any file found under Folder comes back as a TextAsset whatever its kind,
            // where Unity gives the asset's own type, such as a GameObject for a prefab.
            if (systemTypeInstance == typeof(TextAsset) || systemTypeInstance == typeof(Object)) { var t = LoadText(path); if (t != null) return t; }
            return AssetFactory.Load(path, systemTypeInstance);
        }
        static TextAsset LoadText(string path)
        {
            try
            {
                var dir = Path.GetDirectoryName(Path.Combine(Folder, path));
                if (dir == null || !Directory.Exists(dir)) return null;
                var baseName = Path.GetFileName(path);
                var file = Directory.GetFiles(dir, baseName + ".*").FirstOrDefault(f => !f.EndsWith(".meta", StringComparison.Ordinal));
                return file == null ? null : new TextAsset(File.ReadAllBytes(file), baseName);
            }
            catch (Exception) { return null; }
        }
        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var r = new ResourceRequest { m_asset = Load(path, type) };
            r.CompleteNextFrame();
            return r;
        }
        public static T[] LoadAll<T>(string path) where T : Object => LoadAll(path, typeof(T)).OfType<T>().ToArray();
        public static Object[] LoadAll(string path) => LoadAll(path, typeof(Object));
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            var dir = Path.Combine(Folder, path ?? "");
            if (!Directory.Exists(dir)) return new Object[0];
            return Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta", StringComparison.Ordinal))
                .Select(f => Load(Path.Combine(path ?? "", Path.GetFileNameWithoutExtension(f)), systemTypeInstance)).Where(o => o != null).ToArray();
        }
        public static void UnloadAsset(Object assetToUnload) => AssetFactory.Unload(assetToUnload);
        /// <summary>
        /// Frees nothing in this stub; unlike Unity, it only completes on the next frame.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.CompleteNextFrame(); return op; }
        /// <summary>
        /// Reads through Load from the Resources folder, unlike Unity, which serves the engine's
        /// built-in resources.
        /// </summary>
        public static T GetBuiltinResource<T>(string path) where T : Object => Load<T>(path);
        public static Object[] FindObjectsOfTypeAll(Type type) => Object.FindObjectsOfType(type, true);
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.FindObjectsOfType<T>(true);
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle m_bundle;
        public AssetBundle assetBundle => m_bundle;
    }

    /// <summary>A bundle: its asset names are the files of the folder it was loaded from (or the one file).</summary>
    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> s_loaded = new List<AssetBundle>();
        readonly string m_root;
        readonly string[] m_assetNames;
        readonly Dictionary<string, Object> m_assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        AssetBundle(string root, string bundleName)
        {
            m_root = root; name = bundleName;
            if (root != null && Directory.Exists(root))
                m_assetNames = Directory.GetFiles(root, "*", SearchOption.AllDirectories)
                    .Select(f => Path.GetRelativePath(root, f).Replace('\\', '/').ToLowerInvariant()).ToArray();
            else m_assetNames = new string[0];
            s_loaded.Add(this);
        }

        /// <summary>
        /// Always false here, even when the bundle holds .unity files, where Unity gives true for a
        /// scene bundle.
        /// </summary>
        public bool isStreamedSceneAssetBundle => false;
        public static IEnumerable<AssetBundle> GetAllLoadedAssetBundles() => s_loaded.ToArray();
        public static AssetBundle LoadFromFile(string path) => LoadFromFile(path, 0, 0);
        public static AssetBundle LoadFromFile(string path, uint crc) => LoadFromFile(path, crc, 0);
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            if (!File.Exists(path) && !Directory.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            // crc and offset are ignored, and a plain file gives a bundle with no assets. Loading
            // the same bundle twice adds a second copy, where Unity refuses it.
            return new AssetBundle(Directory.Exists(path) ? path : null, Path.GetFileName(path));
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) => LoadFromFileAsync(path, 0);
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc)
        {
            var r = new AssetBundleCreateRequest { m_bundle = LoadFromFile(path, crc) };
            r.CompleteNextFrame();
            return r;
        }
        public static AssetBundle LoadFromMemory(byte[] binary) => LoadFromMemory(binary, 0);
        /// <summary>
        /// The bytes are never read: any non-null array gives an empty bundle named "memory".
        /// </summary>
        public static AssetBundle LoadFromMemory(byte[] binary, uint crc) => binary == null ? null : new AssetBundle(null, "memory");
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) => LoadFromMemoryAsync(binary, 0);
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary, uint crc)
        {
            var r = new AssetBundleCreateRequest { m_bundle = LoadFromMemory(binary, crc) };
            r.CompleteNextFrame();
            return r;
        }
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { foreach (var b in s_loaded.ToArray()) b.Unload(unloadAllObjects); }

        public bool Contains(string assetName) => m_assetNames.Any(n => Matches(n, assetName));
        public string[] GetAllAssetNames() => m_assetNames.ToArray();
        public string[] GetAllScenePaths() => m_assetNames.Where(n => n.EndsWith(".unity", StringComparison.Ordinal)).ToArray();
        static bool Matches(string stored, string asked)
        {
            asked = (asked ?? "").Replace('\\', '/').ToLowerInvariant();
            return stored == asked || Path.GetFileNameWithoutExtension(stored) == Path.GetFileNameWithoutExtension(asked) && !asked.Contains('/') || stored.EndsWith("/" + asked, StringComparison.Ordinal);
        }

        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public Object LoadAsset(string name, Type type)
        {
            var key = type.FullName + "|" + name;
            if (m_assets.TryGetValue(key, out var a) && !IsNull(a)) return a;
            var stored = m_assetNames.FirstOrDefault(n => Matches(n, name));
            if ((type == typeof(TextAsset) || type == typeof(Object)) && stored != null && m_root != null)
                a = new TextAsset(File.ReadAllBytes(Path.Combine(m_root, stored)), Path.GetFileNameWithoutExtension(stored));
            if (a == null) a = AssetFactory.Load(name, type);
            if (a != null) m_assets[key] = a;
            return a;
        }
        public AssetBundleRequest LoadAssetAsync(string name) => LoadAssetAsync(name, typeof(Object));
        public AssetBundleRequest LoadAssetAsync<T>(string name) => LoadAssetAsync(name, typeof(T));
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            var r = new AssetBundleRequest { m_asset = LoadAsset(name, type) };
            r.allAssets = r.m_asset == null ? new Object[0] : new[] { r.m_asset };
            r.CompleteNextFrame();
            return r;
        }
        public Object[] LoadAllAssets() => LoadAllAssets(typeof(Object));
        public T[] LoadAllAssets<T>() where T : Object => LoadAllAssets(typeof(T)).OfType<T>().ToArray();
        public Object[] LoadAllAssets(Type type) => m_assetNames.Select(n => LoadAsset(n, type)).Where(o => o != null).ToArray();
        public AssetBundleRequest LoadAllAssetsAsync() => LoadAllAssetsAsync(typeof(Object));
        public AssetBundleRequest LoadAllAssetsAsync<T>() => LoadAllAssetsAsync(typeof(T));
        public AssetBundleRequest LoadAllAssetsAsync(Type type)
        {
            var all = LoadAllAssets(type);
            var r = new AssetBundleRequest { m_asset = all.FirstOrDefault(), allAssets = all };
            r.CompleteNextFrame();
            return r;
        }
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var a in m_assets.Values) if (!IsNull(a)) a.DestroyNow();
            m_assets.Clear();
            s_loaded.Remove(this);
            m_destroyed = true;
        }
        public AsyncOperation UnloadAsync(bool unloadAllLoadedObjects) { Unload(unloadAllLoadedObjects); var op = new AsyncOperation(); op.CompleteNextFrame(); return op; }
    }

    public class AssetBundleManifest : Object
    {
        readonly Dictionary<string, (Hash128 hash, string[] deps)> m_bundles = new Dictionary<string, (Hash128, string[])>();
        /// <summary>Adds a bundle entry (for a loader or the host).</summary>
        public void AddBundle(string bundleName, Hash128 hash, params string[] dependencies) => m_bundles[bundleName] = (hash, dependencies ?? new string[0]);
        public string[] GetAllAssetBundles() => m_bundles.Keys.ToArray();
        public Hash128 GetAssetBundleHash(string assetBundleName) => m_bundles.TryGetValue(assetBundleName, out var b) ? b.hash : default;
        public string[] GetAllDependencies(string assetBundleName) => m_bundles.TryGetValue(assetBundleName, out var b) ? b.deps : new string[0];
        /// <summary>
        /// Returns every dependency, unlike Unity, which returns only the direct ones.
        /// </summary>
        public string[] GetDirectDependencies(string assetBundleName) => GetAllDependencies(assetBundleName);
    }
}
