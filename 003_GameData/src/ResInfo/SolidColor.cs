/*
 * Asset created from the editor menu that stores a single Color.
 */
using UnityEngine;

namespace ResInfo
{
    [CreateAssetMenu(fileName = "New SolidColor", menuName = "SolidColor", order = 2)]
    public class SolidColor : ScriptableObject
    {
        public Color Color;
    }
}
