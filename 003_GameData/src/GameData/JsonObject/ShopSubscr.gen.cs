/*
 * Builds a list of unlock entries for each subscription row from a comma-separated id string. Each
 * entry stays locked until the unlock state reports that subscription as active.
 */
namespace GameData.JsonObject
{
	using System;
	using System.Collections.Generic;
	using CodeStage.AntiCheat.ObscuredTypes;
	using FF.Types;
	using UnityEngine;
	
	
	[Serializable]
    public class ShopSubscr : BaseGenWithStringID<ShopSubscr>
    {
		
		[SerializeField]
        protected FF.Types.Valu.ValuObj dailyValuObj;
		[SerializeField]
        protected string s_Unlocks;
		
		public List<ShopSubscr_Unlock> Unlocks = new List<ShopSubscr_Unlock>();
		
		public FF.Types.Valu.ValuObj DailyValu { get { return dailyValuObj; } }
		
		public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);
            // A null or empty s_Unlocks leaves Unlocks empty; "A,B" gives two entries, each
            // pairing this row's id with one unlock id.
            if (s_Unlocks == null || s_Unlocks == "") return;
            foreach (string aId in s_Unlocks.Split(','))
            {
                var dUn = new ShopSubscr_Unlock (id, aId);
                Unlocks.Add(dUn);
            }
        }
	}
	
	
	public class ShopSubscr_Unlock : UnlockBase
	{
		public string SubscrId;
		public string unlockID;
		public ShopSubscr_Unlock(string subscrId, string unlockId)
		{
			SubscrId = subscrId;
			unlockID = unlockId;
			unlockIDs = new List<string>();
			unlockIDs.Add(unlockID);
		}
		
		public override bool IsStateLocked (IUnlockState state)
		{
			// An empty subscription id is never locked.
			if (SubscrId == "") return false;
			return !state.IsShopSubscrActiveForNowUnlock (SubscrId);
		}
		
		public override string GetLockAlertMessage ()
		{
			// The fixed text key is resolved through GameData.
			return GameData.GetTextResolve ("购买月卡开启");
		}
	}
}
