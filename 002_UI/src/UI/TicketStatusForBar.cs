/*
 * A MonoBehaviour with no members; it adds nothing beyond being attachable.
 */
using UnityEngine;

namespace UI
{
    public class TicketStatusForBar : MonoBehaviour
    {
    }
}
