/*
 * Holds one tutorial row: its string id and its orderNumber.
 */
namespace GameData.JsonObject
{
	using System;
	using CodeStage.AntiCheat.ObscuredTypes;
	using FF.Types;
	using UnityEngine;
	
	
	[Serializable]
    public class Tutorial : BaseWithStringID
    {
		
		public System.Int32 orderNumber;
	}
}
