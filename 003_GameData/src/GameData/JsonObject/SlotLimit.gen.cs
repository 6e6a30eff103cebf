/*
 * Holds the maximum number of expansions for one slot row; SlotLimitUnitID is a fixed id string
 * for looking up a row.
 */
namespace GameData.JsonObject
{
	using System;
	using CodeStage.AntiCheat.ObscuredTypes;
	using FF.Types;
	using UnityEngine;
	
	
	[Serializable]
    public class SlotLimit : BaseWithStringID
    {
		
		public const System.String SlotLimitUnitID = "SLOT_UNIT";

		public System.Int32 maxExpand;
	}
}
