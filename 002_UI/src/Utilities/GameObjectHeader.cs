/*
 * Records the asset bundle and path an instance came from; GetGameObjectType joins them with '#'
 * into the GameObjectCache pool key.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Utilities
{
    public class GameObjectHeader : MonoBehaviour
    {
        public string AssetBundleName;
        public string Path;
        public List<UsingPrefab> UsingPrefabs;
        public string GetGameObjectType()
        {
            return AssetBundleName + "#" + Path;
        }
    }
}
