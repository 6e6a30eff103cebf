/*
 * Fires the inspector-assigned StartedEvent once, when Unity calls Start on this component.
 */
using UnityEngine;
using UnityEngine.Events;
using FF;

namespace UI.Market
{
    public class Pass : MonoBehaviour
    {
        public UnityEvent StartedEvent;
        
        protected void Start()
        {
            StartedEvent.Invoke();
        }
    }
}
