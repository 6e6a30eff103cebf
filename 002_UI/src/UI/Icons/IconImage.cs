/*
 * Stores an AssetImagePath string on a GameObject, which allows only one such component.
 */
using UnityEngine;

namespace UI.Icons
{
    [DisallowMultipleComponent]
    public class IconImage : MonoBehaviour
    {
        public string AssetImagePath { get; set; }
    }
}
