/*
 * An animation button that plays the "UI_DECOMPOSE" sound effect on click in place of the default
 * click sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UI
{
    [RequireComponent(typeof(Animator))]
    [DisallowMultipleComponent]
    public class DecomposeButton : AnimationButton
    {
        protected override void PlayClickSFX()
        {
            Controllers.AudioController.PlaySFX("UI_DECOMPOSE");
        }
    }
}
