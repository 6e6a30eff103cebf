/*
 * File-extension strings for Unity resource kinds; ScriptableObject and FontAsset both use .asset,
 * so the extension alone cannot tell them apart.
 */
namespace Utilities
{
    public static class UnityResourceFileExtensions
    {
        public const string Prefab = ".prefab";
        public const string ScriptableObject = ".asset";
        public const string Font = ".ttf";
        public const string FontOpenType = ".otf";
        public const string FontAsset = ".asset";
        public const string Sound = ".ogg";
        public const string Material = ".mat";
    }
}
