/*
 * Holds one shop tab row: its string id and a text id for its name.
 */
namespace GameData.JsonObject
{
	using System;
	using CodeStage.AntiCheat.ObscuredTypes;
	using FF.Types;
	using UnityEngine;
	
	
	[Serializable]
    public class ShopTab : BaseWithStringID
    {
		
		public System.String nameID;
	}
}
