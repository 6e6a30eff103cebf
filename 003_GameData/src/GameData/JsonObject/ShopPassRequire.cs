/*
 * Per-level requirement row keyed by subLv that gives a mission value and free and paid rewards
 * for one ShopPass. Customize links the pass through passIndex and builds RewardValusAll, and
 * StaticSetupTableCache groups rows under their passIndex.
 */
namespace GameData.JsonObject
{
    using System.Collections.Generic;
    using System;
    using UnityEngine;
    using System.Linq;
    using FF.Types.Valu;

    [Serializable]
	public class ShopPassRequire : BaseGen<ShopPassRequire>
	{
		// UNITY_BASE_CLASS=Gen

		public int subLv;
		[SerializeField]
		private int passIndex;
		[NonSerialized]
		protected ShopPass _pass;
		[SerializeField]
		private int missionValue;
		[SerializeField]
		private List<ValuObj> rewardValus_free;
		[SerializeField]
		private List<ValuObj> rewardValus_paid;

		public override object GetTableKey()
		{
			return subLv;
		}
		public ShopPass Pass { get { return _pass; } }
		public int MissionValue { get { return missionValue; } }
		public List<ValuObj> RewardValus_free { get { return rewardValus_free; } }
		public List<ValuObj> RewardValus_paid { get { return rewardValus_paid; } }
		public List<ValuObj> RewardValusAll { get; protected set; }

		public override void Customize(IGameData gameData)
		{
			base.Customize(gameData);

			_pass = gameData.Get<ShopPass>(passIndex);
			// Free rewards come first, then paid ones. Both lists must be non-null, or Concat
			// throws.
			RewardValusAll = rewardValus_free.Concat(rewardValus_paid).ToList();
		}
		public override void StaticSetupTableCache(DataTable<ShopPassRequire> dt )
		{
			foreach (var row in dt.GetRows())
			    dt.GetSubList(row.passIndex).Add(row);
		}
	}
}
