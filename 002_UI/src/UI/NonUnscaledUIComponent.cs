/*
 * Declares an empty MonoBehaviour; attaching it adds no fields or behaviour.
 */
using UnityEngine;

namespace UI
{
    public class NonUnscaledUIComponent : MonoBehaviour
    {
    }
}
