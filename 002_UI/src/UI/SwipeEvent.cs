/*
 * Serializable Unity event carrying a SwipeDirection, usable in the inspector.
 */
using UnityEngine.Events;

namespace UI
{
    [System.Serializable]
    public class SwipeEvent : UnityEvent<SwipeDirection>
    { }
}
