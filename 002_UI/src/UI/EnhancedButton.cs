/*
 * An animation button that plays the "UI_USE_CRYSTAL" sound effect on click, the same clip as
 * UseCrystalButton.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UI
{
    [RequireComponent(typeof(Animator))]
    [DisallowMultipleComponent]
    public class EnhancedButton : AnimationButton
    {
        protected override void PlayClickSFX()
        {
            Controllers.AudioController.PlaySFX("UI_USE_CRYSTAL");
        }
    }
}
