/*
 * Describes one shop reward row keyed by its area number, holding reward values and a link to a
 * ShopSpeWorldGroup. Customize resolves that link from the serialized groupIndex, and
 * StaticSetupTableCache files every row into a table sub-list under the same groupIndex so that
 * all rows of one group can be fetched together.
 */
namespace GameData.JsonObject
{
	using System;
	using System.Collections.Generic;
	using CodeStage.AntiCheat.ObscuredTypes;
	using FF.Types;
	using UnityEngine;
	
	
	[Serializable]
    public class ShopSpeWorldArea : BaseGen<ShopSpeWorldArea>
    {
		
		public System.Int32 area;
		
		[SerializeField]
        private System.Int32 groupIndex;
		[NonSerialized]
        protected ShopSpeWorldGroup _group;
		
		[SerializeField]
        private List<FF.Types.Valu.ValuObj> rewardValus;
		
        public override object GetTableKey()
        {
            return area;
        }
		
        public ShopSpeWorldGroup Group { get { return _group; } }
		public List<FF.Types.Valu.ValuObj> RewardValus { get { return rewardValus; } }
		
		public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);
            
			// The group is looked up by its index, so the ShopSpeWorldGroup table must already be
			// loaded.
			_group = gameData.Get<ShopSpeWorldGroup>(groupIndex);
        }
		
        public override void StaticSetupTableCache(DataTable<ShopSpeWorldArea> dt)
        {
            foreach (var dTable in dt.GetRows()) {
                dt.GetSubList(dTable.groupIndex).Add(dTable);
            }
        }
	}
}
