/*
 * Forwards VipLevelChanged calls to the handlers set on the serialized UnityEvent.
 */
using UnityEngine;
using UnityEngine.Events;

#pragma warning disable CS0618 // Type or member is obsolete

namespace UI {
    public class VipLevelChangedAnimation : MonoBehaviour {
        public UnityEvent Event;

        public void VipLevelChanged() {
            this.Event.Invoke();
        }
    }
}
