/*
 * Pairs one stage number with a boss name.
 */
namespace GameData.JsonObject
{
	using System;
	using CodeStage.AntiCheat.ObscuredTypes;
	using FF.Types;
	using UnityEngine;
	
	
	[Serializable]
    public class StageBoss : Base
    {
		
		public System.Int32 stage;
		public System.String boss;
	}
}
