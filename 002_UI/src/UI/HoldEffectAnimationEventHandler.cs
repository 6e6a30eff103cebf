/*
 * Plays a hold effect above a world position and runs queued callbacks when the animation reports
 * it has finished. The component is registered with the global event manager for its whole
 * lifetime. Each Play queues one callback, and the finish event runs them all before Stop hides
 * the effect and clears the queue.
 */
using System;
using System.Collections.Generic;
using FF;
using UnityEngine;

namespace UI
{
    public class HoldEffectAnimationEventHandler : MonoBehaviour,
        IHoldEffectAnimationEventHandler
    {
        public GameObject HoldEffectAnimation;
        public float Speed = 1.5f;
        
        protected List<Action> _callbacks = new List<Action>();

        void Awake()
        {
            GameInst.EventManager.StartListening<IHoldEffectAnimationEventHandler>(gameObject);
        }
        
        void OnDestroy()
        {
            GameInst.EventManager.StopListening<IHoldEffectAnimationEventHandler>(gameObject);
        }
         
        public void Play(Vector3 worldPosition, Action callback)
        {
            HoldEffectAnimation.SetActive(true);
            // Raises the effect by its own rect height along world up. For example, a sizeDelta.y
            // of 80 places it 80 units above worldPosition.
            HoldEffectAnimation.transform.position = worldPosition + Vector3.up * ((RectTransform)HoldEffectAnimation.transform).sizeDelta.y;

            var animator = HoldEffectAnimation.GetComponent<Animator>();
            if (animator != null)
            {
                animator.speed = Speed; 
            }
            
            _callbacks.Add(callback);
        }

        public void Stop()
        {
            HoldEffectAnimation.SetActive(false);
            _callbacks.Clear();
        }

        public void OnHoldEffectAnimationFinishedEvent()
        {
            // Iterating a copy lets callbacks call Play or Stop safely. Anything they queue is
            // then cleared by the following Stop without running.
            foreach(var callback in _callbacks.ToArray())
            {
                callback.Invoke();
            }
            Stop();
        }
    }
}
