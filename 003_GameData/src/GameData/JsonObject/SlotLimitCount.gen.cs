/*
 * Holds the diamond cost and slot count for one expansion step, idx. Table setup runs the base
 * cache first, then files each row into a sub-list keyed by tableID so that all steps of one table
 * fetch together.
 */
namespace GameData.JsonObject
{
	using System;
	using CodeStage.AntiCheat.ObscuredTypes;
	using FF.Types;
	using UnityEngine;
	
	
	[Serializable]
    public class SlotLimitCount : BaseGenWithStringID<SlotLimitCount>
    {
		
		[SerializeField]
        protected System.String tableID;

		public System.Int32 idx;
		public System.Int32 costDiamond;
        public System.Int32 slotCount;
		
		public override void StaticSetupTableCache(DataTable<SlotLimitCount> dt)
        {
            base.StaticSetupTableCache(dt);
            foreach (var dTable in dt.GetRows()) {
                dt.GetSubList(dTable.tableID).Add(dTable);
            }
        }
	}
}
