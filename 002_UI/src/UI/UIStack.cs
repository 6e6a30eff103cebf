/*
 * Abstract collection of GameObjects. Subclasses supply Add, removal by instance ID and
 * enumeration, and call TriggerStackChangedEvent to notify subscribers; the call does nothing when
 * there are none. The non-generic enumerator forwards to the generic one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public abstract class UIStack : IEnumerable<GameObject>
    {
        public event EventHandler StackChangedEvent;

        public abstract void Add(GameObject go);
        public abstract void Remove(int instanceID);
        public abstract IEnumerator<GameObject> GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        protected void TriggerStackChangedEvent(object sender, EventArgs args)
        {
            if (StackChangedEvent != null)
            {
                StackChangedEvent(sender, args);
            }
        }
    }
}
