/*
 * Switches this object's Renderer back on each time the component is enabled, and does nothing if
 * there is none.
 */
using UnityEngine;

namespace Views
{
    [DisallowMultipleComponent]
    public class TurnOnRendererOnEnable : MonoBehaviour
    {
        private void OnEnable()
        {
            var r = GetComponent<Renderer>();
            if (r)
                r.enabled = true;
        }
    }
}
