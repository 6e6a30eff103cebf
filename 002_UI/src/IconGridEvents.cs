using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Gameplay
{
    /// <summary>
    /// A tap on a grid's icon, with the icon's index in the grid.
    /// </summary>
    [Serializable]
    public class IconClickEvent : UnityEvent<int>
    {
    }

    /// <summary>
    /// A hold on a grid's icon, with the icon's index in the grid and the pointer data.
    /// </summary>
    [Serializable]
    public class IconHoldEvent : UnityEvent<int, PointerEventData>
    {
    }
}
