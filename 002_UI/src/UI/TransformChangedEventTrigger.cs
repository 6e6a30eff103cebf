/*
 * Raises TransformChangedEvent at most once per frame, in LateUpdate, when this transform changed
 * since the last check. Awake drops earlier subscribers and adds an empty handler, so Invoke
 * always has a target.
 */
using System;
using UnityEngine;

namespace UI
{
    public class TransformChangedEventTrigger : MonoBehaviour
    {
        public event EventHandler TransformChangedEvent;

        private void Awake()
        {
            this.TransformChangedEvent = null;
            TransformChangedEvent += (object sender, EventArgs args) => { };
        }

        private void LateUpdate()
        {
            if(this.transform.hasChanged)
            {
                TransformChangedEvent.Invoke(this, EventArgs.Empty);
            }

            this.transform.hasChanged = false;
        }
    }
}
