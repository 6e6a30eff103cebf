/*
 * Forwards two box animation notifications to UnityEvents assigned in the inspector. While
 * onceIngnore is true, the next open-finished call is swallowed and the flag is cleared, so one
 * notification is dropped for each time the flag is set.
 */
using UnityEngine;
using UnityEngine.Events;

namespace UI.Village.TrainStation
{
    public class ExpressGachaAnimationFinishEvent : MonoBehaviour
    {
        public UnityEvent BoxDropFinishEvent;
        public UnityEvent BoxOpenFinishEvent;
        public bool       onceIngnore = false;
        
        public void OnBoxDropFinished()
        {
            if (BoxDropFinishEvent != null)
            {
                BoxDropFinishEvent.Invoke();
            }
        }
        
        public void OnBoxOpenFinished()
        {
            if (onceIngnore == true)
            {
                onceIngnore = false;
                return;
            }
            
            if (BoxOpenFinishEvent != null)
            {
                BoxOpenFinishEvent.Invoke();
            }
        }

    }
}
