/*
 * Row that holds free reward values for a sub level within a numbered group.
 */
namespace GameData.JsonObject
{
    using System.Collections.Generic;
    using System;
    using UnityEngine;
    using FF.Types.Valu;

    [Serializable]
	public class ShopPassOptional : BaseGen<ShopPassOptional>
	{
		// UNITY_BASE_CLASS=Gen

		public int subLv;
		public int group_id;
		public List<ValuObj> rewardValus_free;
	}
}
