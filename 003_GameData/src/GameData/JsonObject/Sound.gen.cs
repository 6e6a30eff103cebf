/*
 * Describes one sound entry: its group id, asset path, base volume and pitch, and randomVolume and
 * randomPitch values.
 */
namespace GameData.JsonObject
{
	using System;
	using CodeStage.AntiCheat.ObscuredTypes;
	using FF.Types;
	using UnityEngine;
	
	
	[Serializable]
    public class Sound : BaseWithStringID
    {
		
		public System.String groupID;
		public System.String path;
		public System.Single volume;
		public System.Single pitch;
		public System.Single randomVolume;
		public System.Single randomPitch;
	}
}
