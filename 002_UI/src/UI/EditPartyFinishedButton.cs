/*
 * Animated button that, when clicked, plays the UI_DECK_COMPLETE sound effect without looping
 * instead of the base click sound.
 */
using static FF.GameInst;
using UnityEngine;

namespace UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Animator))]
    public class EditPartyFinishedButton : AnimationButton
    {
        protected override void PlayClickSFX() {
            Controllers.AudioController.PlaySFX("UI_DECK_COMPLETE", false);
        }
    }

}
