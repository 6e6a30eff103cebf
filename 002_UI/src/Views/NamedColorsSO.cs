/*
 * Looks up colors by name from a list set in the asset.
 */
using System.Collections.Generic;
using UnityEngine;
using Views.Config;

namespace Views {
	[System.Serializable]
	public class NamedColor {
		public string name;
		public Color Color = Color.white;
	}

	[CreateAssetMenu (menuName="ProjectFF/Named Colors SO")]
	public class NamedColorsSO : AssetSOBase {
		public List<NamedColor> Colors;

		Dictionary<string, NamedColor> _dictColors;

		/// <summary>
		/// The lookup is built on the first call and kept, so later changes to Colors are not seen,
		/// and a duplicate name keeps its last entry; an unknown name falls back to "Default", else
		/// null.
		/// </summary>
		public NamedColor GetColor(string name) {
			if (_dictColors == null) {
				_dictColors = new Dictionary<string, NamedColor>();
				Colors.ForEach(color => {
					_dictColors[color.name] = color;
				});
			}

			NamedColor color;
			if (_dictColors.TryGetValue(name, out color)) {
				return color;
			}

			if (_dictColors.TryGetValue("Default", out color)) {
				return color;
			}

			return null;
		}
	}
}
