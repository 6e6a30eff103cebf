/*
 * Animation button, with a required Animator, that plays the UI_USE_GOLD sound effect as its click
 * sound.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    [DisallowMultipleComponent, RequireComponent(typeof(Animator))]
    public class UseGoldButton : AnimationButton
    {
        protected override void PlayClickSFX()
        {
            Controllers.AudioController.PlaySFX("UI_USE_GOLD");
        }
    }
}
