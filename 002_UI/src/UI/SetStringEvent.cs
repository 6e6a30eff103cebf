/*
 * Serializable Unity event with one string argument, usable in the inspector.
 */
using UnityEngine.Events;

namespace UI
{
    [System.Serializable]
    public class SetStringEvent : UnityEvent<string>
    { }
}
