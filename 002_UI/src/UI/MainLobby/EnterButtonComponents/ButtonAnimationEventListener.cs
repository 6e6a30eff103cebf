/*
 * Receives animation events for an enter button. The end of the appearing clip sets the button to
 * its normal state, and another event plays the background animator's Play trigger.
 */
using UI.MainLobby.EnterButtonComponents;
using UnityEngine;

namespace UI.MainLobby.EnterButtonComponents
{
    public class ButtonAnimationEventListener : MonoBehaviour
    {
        public EnterButton Button;
        public Animator ButtonBackgroundAnimator;

        public void OnAppearingAnimationFinished()
        {
            Button.SetButtonState(ButtonState.Normal, true);
        }

        public void OnPlayBackgroundAnimationEvent()
        {
            ButtonBackgroundAnimator.ResetTrigger("Play");
            ButtonBackgroundAnimator.SetTrigger("Play");
        }
    }
}
