/*
 * Reward row for one area, keyed by area number, covering a level span and linked to its
 * ShopAbyssWorldGroup through groupIndex. Customize resolves that link. StaticSetupTableCache
 * files each row in the table's sub list for its groupIndex, so areas can be listed per group.
 */
namespace GameData.JsonObject
{
    using System.Collections.Generic;
    using System;
    using UnityEngine;
    using FF.Types.Valu;

    [Serializable]
	public class ShopAbyssWorldArea : BaseGen<ShopAbyssWorldArea>
	{
		// UNITY_BASE_CLASS=Gen

		public int area;
		[SerializeField]
		private int groupIndex;
		[NonSerialized]
		protected ShopAbyssWorldGroup _group;
		public int beginLevel;
		public int endLevel;
		[SerializeField]
		private List<ValuObj> rewardValus;

		public override object GetTableKey()
		{
			return area;
		}
		public ShopAbyssWorldGroup Group { get { return _group; } }
		public List<ValuObj> RewardValus { get { return rewardValus; } }

		public override void Customize(IGameData gameData)
		{
			base.Customize(gameData);

			_group = gameData.Get<ShopAbyssWorldGroup>(groupIndex);
		}
	    public override void StaticSetupTableCache(DataTable<ShopAbyssWorldArea> dt )
		{
			foreach (var row in dt.GetRows())
			    dt.GetSubList(row.groupIndex).Add(row);
		}
	}
}
