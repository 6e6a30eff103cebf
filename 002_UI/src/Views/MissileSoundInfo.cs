/*
 * Keeps two lists of hit sound IDs, for ordinary hits and hits by skills, and returns one chosen
 * at random, or an empty string when that list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Views {
	public class MissileSoundInfo : MonoBehaviour {
		public List<string> HitSoundIDs = new List<string> ();
		public List<string> HitBySkillSoundIDs = new List<string> ();

		public string GetHitSoundID () {
			if (HitSoundIDs.Count == 0) {
				return string.Empty;
			}
			var index = Random.Range(0, HitSoundIDs.Count);
			return HitSoundIDs[index];
		}

		public string GetHitBySkillSoundID () {
			if (HitBySkillSoundIDs.Count == 0) {
				return string.Empty;
			}
			var index = Random.Range(0, HitBySkillSoundIDs.Count);
			return HitBySkillSoundIDs[index];
		}
	}
}
