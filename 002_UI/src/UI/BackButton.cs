/*
 * An animation button whose click plays the "UI_BACK" sound effect in place of the default click
 * sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UI
{
    [RequireComponent(typeof(Animator))]
    [DisallowMultipleComponent]
    public class BackButton : AnimationButton
    {
        protected override void PlayClickSFX()
        {
            Controllers.AudioController.PlaySFX("UI_BACK");
        }
    }
}
