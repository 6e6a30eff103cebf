/*
 * On Start, installs a new GameObjectCacheBase into FF.GameInst and then destroys its own
 * GameObject.
 */
using GameConsts;
using Utilities;
using Meta;
using UnityEngine;
using UnityEngine.Profiling;

namespace Utilities
{
    public class GameObjectCacheLoader : MonoBehaviour
    {
        public void Start()
        {
            FF.GameInst.GameObjectCacheBase = new GameObjectCacheBase();
            Destroy(this.gameObject);
        }
    }
}
