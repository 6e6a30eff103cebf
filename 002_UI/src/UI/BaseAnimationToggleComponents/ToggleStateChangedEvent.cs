/*
 * A UnityEvent that carries a ToggleState and can be wired in the inspector; BaseToggle invokes it
 * after each state change.
 */
using System;
using Controllers;
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.BaseAnimationToggleComponents
{
    [Serializable]
    public class ToggleStateChangedEvent : UnityEvent<ToggleState>
    {
    }
}
