/*
 * Turns 2D trigger contacts into two events: PreparedEvent when a collider enters and IdleEvent
 * when one leaves. Both start with an empty handler so Invoke never meets null. The reset methods
 * strip every subscriber and put the empty handler back.
 */
using UI;
using UnityEngine;

namespace UI.ManageParty
{
    [DisallowMultipleComponent]
    public class DropHandler : MonoBehaviour
    {
        public event System.EventHandler PreparedEvent;
        public event System.EventHandler IdleEvent;

        private void Awake()
        {
            PreparedEvent += (sender, args) =>
            { };
            IdleEvent += (sender, args) =>
            { };
        }

        // 위에 Prepared 이벤트 초기화 함수
        public void ResetPreparedEvent()
        {
            // Removes each subscriber one by one, including the empty handler, before adding a
            // fresh empty handler.
            foreach (System.Delegate d in PreparedEvent.GetInvocationList())
            {
                PreparedEvent -= (System.EventHandler)d;
            }
            PreparedEvent += (sender, args) =>
            { };
        }

        public void ResetIdleEvent()
        {
            foreach (System.Delegate d in IdleEvent.GetInvocationList())
            {
                IdleEvent -= (System.EventHandler)d;
            }
            IdleEvent += (sender, args) =>
            { };
        }

        /// <summary>
        /// Fires for each collider that enters, so two overlapping colliders raise the event twice.
        /// </summary>
        private void OnTriggerEnter2D(Collider2D collision)
        {
            PreparedEvent.Invoke(this, System.EventArgs.Empty);
        }

        private System.Collections.IEnumerator TriggerPreparedEvent()
        {
            // Waits one frame before raising the event.
            yield return null;
            PreparedEvent.Invoke(this, System.EventArgs.Empty);
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            IdleEvent.Invoke(this, System.EventArgs.Empty);
        }

        private System.Collections.IEnumerator TriggerIdleEvent()
        {
            yield return null;
            IdleEvent.Invoke(this, System.EventArgs.Empty);
        }
    }
}
