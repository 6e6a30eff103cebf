/*
 * Serializable Unity event with one int argument, usable in the inspector.
 */
using UnityEngine.Events;

namespace UI
{
    [System.Serializable]
    public class SetIntEvent : UnityEvent<int>
    { }
}
