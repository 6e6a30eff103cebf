/*
 * Declares a serializable UnityEvent carrying the clicked RelicCard, so click handlers can be
 * assigned in the inspector.
 */
using System;
using FF;
using FF.Types;
using FF.Types.Valu;
using GameData.JsonObject;
using UI.Blacksmith;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;

namespace UI
{
    [Serializable]
    public class RelicCardClickEvent : UnityEvent<RelicCard> { }
}
