// Stand-in for the BetterStreamingAssets plugin (global BetterStreamingAssets class): reads files
// by their path relative to the streaming assets folder, which is the Unity stand-in's
// Application.streamingAssetsPath on disk.
using System.IO;

public static class BetterStreamingAssets
{
    private static string _root;

    /// <summary>Fixes the root folder to the current Application.streamingAssetsPath.</summary>
    public static void Initialize()
    {
        _root = UnityEngine.Application.streamingAssetsPath;
    }

    private static string FullPath(string path)
    {
        string root = _root ?? UnityEngine.Application.streamingAssetsPath;
        return Path.Combine(root, path.Replace('\\', '/').TrimStart('/'));
    }

    public static bool FileExists(string path)
    {
        return File.Exists(FullPath(path));
    }

    public static string ReadAllText(string path)
    {
        return File.ReadAllText(FullPath(path));
    }
}
