/*
 * Stores one AnimationCurve as an asset so it can be shared.
 */
using UnityEngine;

namespace Views {
	[CreateAssetMenu (menuName="ProjectFF/SavedCurve SO")]
	public class SavedCurve : ScriptableObject {
		public AnimationCurve Curve;
	}
}
