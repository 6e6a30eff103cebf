/*
 * Relays an animation event to a UnityEvent, so the Animator can trigger handlers wired in the
 * Inspector.
 */
using UnityEngine;
using UnityEngine.Events;

namespace UI.MainLobby.EnterAnimationComponents
{
    [DisallowMultipleComponent]
    public class BackgroundDarkingAnimationEventListener : MonoBehaviour
    {
        public UnityEvent PlayPokingAnimationEvent;

        public void OnPlayPokingAnimationEvent()
        {
            PlayPokingAnimationEvent.Invoke();
        }
    } 
}
