/*
 * Holds one soundtrack row: its id and the sound id it refers to.
 */
namespace GameData.JsonObject
{
	using System;
	using CodeStage.AntiCheat.ObscuredTypes;
	using FF.Types;
	using UnityEngine;
	
	
	[Serializable]
    public class Soundtrack : BaseWithStringID
    {
		
		public System.String soundID;
	}
}
