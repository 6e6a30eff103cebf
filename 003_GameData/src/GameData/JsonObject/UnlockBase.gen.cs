/*
 * Defines the base for unlock rules. Each rule holds unlock ids and decides, from an IUnlockState,
 * whether it is still locked and which message to show. StageUnlock is keyed by zoneV2.
 */
namespace GameData.JsonObject
{
	using System;
	using System.Collections.Generic;
	using CodeStage.AntiCheat.ObscuredTypes;
	using FF.Types;
	using UnityEngine;
	
	
	[Serializable]
    public abstract class UnlockBase : Base
    {
		
		[SerializeField]
        protected List<System.String> unlockIDs;
		
		public abstract bool IsStateLocked(IUnlockState state);
		public abstract string GetLockAlertMessage();
		
		public List<System.String> UnlockIDs { get { return unlockIDs; } }
	}
	
	
	[Serializable]
    public class StageUnlock : UnlockBase
    {
		
		[SerializeField]
        private System.Int32 area;
		[SerializeField]
        private System.Int32 wave;
		[SerializeField]
        private System.Int32 zoneV2;
		
		public System.Int32 Area { get { return area; } }
		public System.Int32 Wave { get { return wave; } }
		public System.Int32 Zone { get { return zoneV2; } }
		
		public override object GetTableKey()
        {
            return zoneV2;
        }
		
		public override bool IsStateLocked(IUnlockState state)
        {
            // With zoneV2 12, current zone 11 is locked, while zone 12 or above is unlocked.
            return state.GetCurrZoneForUnlock() < zoneV2;
        }
		
		public override string GetLockAlertMessage()
        {

            // area fills slot {0} and wave fills slot {1} of the resolved text.
            return String.Format(GameData.GetTextResolve("LOCKED_BY_ZONE_STAGE"), area, wave);
        }
	}
}
