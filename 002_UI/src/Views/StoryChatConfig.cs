/*
 * Settings for dimming older chat entries, loaded from a shared asset.
 */
using System;
using UnityEngine;

namespace Views {
	[CreateAssetMenu(fileName = "New StoryChatConfig", menuName = "StoryChatConfig", order = 2)]
	public class StoryChatConfig : ScriptableObject {
		public const string DefaultPath = "StoryInfo/StoryChatConfig";

		/// <summary>
		/// Loads the asset at DefaultPath through the asset service; any exception is thrown on to
		/// the caller.
		/// </summary>
		public static StoryChatConfig GetStatic() {
			try {
				return Contexts.Meta.AssetService.GetStaticSO<StoryChatConfig>("so", DefaultPath);
			} catch (Exception e) {
				throw e;
			}
		}


		public bool TurnOnFadeOut = true;
		/// <summary>
		/// Dimming stops at this alpha; each new line lowers older entries by FadeAlphaStep.
		/// </summary>
		public float MinFadeAlpha = 0.4f;
		public float FadeAlphaStep = 0.2f;
	}
}
