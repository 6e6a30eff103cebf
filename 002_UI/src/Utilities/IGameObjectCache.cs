/*
 * Defines a GameObject cache addressed by asset bundle name and path, and a provider that returns
 * or clears one cache per ContentID.
 */
using UnityEngine;

namespace Utilities
{
    public enum ContentID
    {
        Common,
    }

    public interface IGameObjectCache
    {
        /// <summary>
        /// The defaults let callers pass only bundle name and path, leaving the parent null and
        /// worldPositionStays false.
        /// </summary>
        GameObject Get(string assetbundleName, string path, Transform newParent = null ,bool worldPositionStays = false);
        void Return(GameObject gameObject);
        void Clear();
    }

    public interface IGameObjectCacheBase
    {
       IGameObjectCache GetGameObjectCache(ContentID contentID);
       void ClearGameObjectCache(ContentID contentID);
    }
    
}
