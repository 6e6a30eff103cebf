/*
 * Plays the lobby-to-battle entry effect at a target position. Init moves both panels to that
 * position, and Play turns on the darkening panel. The public On handlers turn on the poking
 * panel, play the entry sound and raise AnimationFinishedEvent. MainLobby listens for that event
 * to destroy this object and open the zone popup.
 */
using FF;
using Controllers;
using UnityEngine;
using UnityEngine.Events;

namespace UI.MainLobby
{
    public class EnterAnimation : MonoBehaviour
    {
        // 배경 어둡게하는 패널
        public GameObject BackgroundDarkingAnimtionPanel;
        // 타겟을 찌르는 애니메이션
        public GameObject PokingDestinationAnimationPanel;

        public UnityEvent AnimationFinishedEvent;

        public void Init(Vector3 destinationPosition)
        {
            // Both panels take the same world position, so the darkening and the poke are centred
            // on one target.
            BackgroundDarkingAnimtionPanel.transform.position = destinationPosition;
            PokingDestinationAnimationPanel.transform.position = destinationPosition;
        }

        public void Play()
        {
            BackgroundDarkingAnimtionPanel.gameObject.SetActive(true);
        }

        /// <summary>
        /// Sword Landing Event
        /// </summary>
        public void OnPlayPokingAnimationEvent()
        {
            PokingDestinationAnimationPanel.gameObject.SetActive(true);
        }

        public void OnFinishLandingSwordEvent()
        {
            AudioController.PlaySFX("UI_ENTER_MAIN_BATTLE", false);
        }

        public void OnPokingAnimationFinishedEvent()
        {
            AnimationFinishedEvent.Invoke();
        }
    }
}
