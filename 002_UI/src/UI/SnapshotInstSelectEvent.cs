/*
 * A serializable UnityEvent, so handlers wired in the Inspector receive a SnapshotInstUI argument.
 */
using UnityEngine.Events;

namespace UI
{
    [System.Serializable]
    public class SnapshotInstSelectEvent : UnityEvent<SnapshotInstUI>
    {
    }
}
