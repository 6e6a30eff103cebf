/*
 * Holds the background and gate names for one stage number.
 */
namespace GameData.JsonObject
{
	using System;
	using CodeStage.AntiCheat.ObscuredTypes;
	using FF.Types;
	using UnityEngine;
	
	
	[Serializable]
    public class Stage : Base
    {
		
		public System.Int32 stage;
		public System.String background;
		public System.String gate;
	}
}
