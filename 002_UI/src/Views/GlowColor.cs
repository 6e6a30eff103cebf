/*
 * Glow colour settings asset: a list of named tint and black colour entries looked up by name,
 * with the entry named Default used when a name is missing.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace Views
{
    [Serializable]
    public class GlowColor
    {
        public string name;
        public bool GlowTint;
        public bool GlowBlack;
        public Color TintColor;
        public Color BlackColor;
    }

    [CreateAssetMenu(menuName = ("ProjectFF/GlowColors SO"))]
    public class GlowColors : ScriptableObject
    {
        public List<GlowColor> Colors;

        private Dictionary<string, GlowColor> _dictColors;

        public GlowColor GetColor(string name)
        {
            // The lookup table is built on the first call only; for duplicate names the later list
            // entry wins, and null is returned if neither the name nor Default exists.
            if (_dictColors == null)
            {
                _dictColors = new Dictionary<string, GlowColor>();

                Colors.ForEach(delegate (GlowColor color)
                {
                    _dictColors[color.name] = color;
                });
            }

            GlowColor result;
            if (_dictColors.TryGetValue(name, out result))
            {
                return result;
            }

            if (_dictColors.TryGetValue("Default", out result))
            {
                return result;
            }

            return null;
        }
    }
}
