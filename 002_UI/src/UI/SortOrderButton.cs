/*
 * Animated button that plays the "UI_SELECT" sound effect when clicked.
 */
using Controllers;
using UnityEngine;

#pragma warning disable CS0618 // Type or member is obsolete

namespace UI {
    [DisallowMultipleComponent, RequireComponent(typeof(Animator))]
    public class SortOrderButton : AnimationButton {
        protected override void PlayClickSFX() {
            AudioController.PlaySFX("UI_SELECT");
        }
    }
}
