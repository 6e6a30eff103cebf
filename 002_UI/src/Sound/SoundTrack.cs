/*
 * A set of clips plus the clip index and time to resume from.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Sound 
{
	[System.Serializable]
	public class SoundTrack
	{
		public string ID;
		public List<AudioClip> Sounds;
		public int TrackIndex;
		public float Time;
	}
}
