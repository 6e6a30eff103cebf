/*
 * An animation button that plays the "UI_USE_CRYSTAL" sound effect on click, the same clip as
 * EnhancedButton.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UI
{
    [RequireComponent(typeof(Animator))]
    [DisallowMultipleComponent]
    public class UseCrystalButton : AnimationButton
    {
        protected override void PlayClickSFX()
        {
            Controllers.AudioController.PlaySFX("UI_USE_CRYSTAL");
        }
    }
}
