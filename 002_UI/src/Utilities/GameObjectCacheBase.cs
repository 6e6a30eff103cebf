/*
 * Keeps one IGameObjectCache per ContentID. GetGameObjectCache creates the cache on the first
 * request for an id and returns that same stored instance afterwards. ClearGameObjectCache
 * forwards to that cache's Clear and does nothing for an id that has no cache yet.
 */
using System.Collections.Generic;
using GameConsts;
using UnityEngine;

namespace Utilities
{
    public class GameObjectCacheBase : IGameObjectCacheBase
    {
        public Dictionary<ContentID, IGameObjectCache> GameObjectCacheByContentID;
        public GameObjectCacheBase()
        {
            GameObjectCacheByContentID = new Dictionary<ContentID, IGameObjectCache>();
        }

        public void ClearGameObjectCache(ContentID contentID)
        {
            if (!GameObjectCacheByContentID.ContainsKey(contentID))
            {
                return;
            }
            GameObjectCacheByContentID[contentID].Clear();
        }

        public IGameObjectCache GetGameObjectCache(ContentID contentID)
        {
            if (!GameObjectCacheByContentID.ContainsKey(contentID))
            {
                GameObjectCacheByContentID[contentID] = new GameObjectCache();
            }
            return GameObjectCacheByContentID[contentID];
        }
    }
}
