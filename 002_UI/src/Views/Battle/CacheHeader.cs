/*
 * Holds a cache ID on an object; the component disables itself on Awake.
 */
namespace Views.Battle
{
    using UnityEngine;


    [DisallowMultipleComponent]
    public class CacheHeader : MonoBehaviour {

		public string CacheID;

        void Awake()
        {
            this.enabled = false;
        }
    }
}
