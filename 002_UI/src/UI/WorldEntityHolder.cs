using UnityEngine;
using UnityEngine.UI;
using GameEnums;

#pragma warning disable CS0618 // Type or member is obsolete

namespace UI {
    /**
     * GameObject can store WorldEntity reference here.
     */
    [DisallowMultipleComponent]
    public class WorldEntityHolder : MonoBehaviour {
        /// <summary>
        /// Assigning Entity directly bypasses OnEntityReplace; use ReplaceEntity to notify
        /// listeners.
        /// </summary>
        public WorldEntity Entity;

        public delegate void OnEntityReplaceEventHandler(WorldEntity prevEntity);
        public event OnEntityReplaceEventHandler OnEntityReplace;

        void Awake() {
            // An empty handler keeps the event non-null so ReplaceEntity can invoke it without a
            // check, including the empty handler itself.
            OnEntityReplace += (entity) => { };
        }

        public virtual void ReplaceEntity(WorldEntity entity) {
            // Setting the same entity again does not fire the event.
            if (Entity == entity) {
                return;
            }
            var prevEntity = Entity;
            Entity = entity;
            OnEntityReplace(prevEntity);
        }

        void OnDestroy() {
            // Lets listeners release the previous entity when the holder is destroyed.
            ReplaceEntity(null);
        }


        /** Clear all actions
         * */
        public void ClearOnEntitySetEventHandler() {
            // Removes every handler, including the empty one from Awake, then restores an empty
            // handler so a later ReplaceEntity can still invoke the event.
            foreach (System.Delegate d in OnEntityReplace.GetInvocationList()) {
                OnEntityReplace -= (OnEntityReplaceEventHandler)d;
            }
            OnEntityReplace += (entity) => { };
        }
    }
}
