/*
 * Obsolete unit passive skill row holding unit IDs, a skill level and effect IDs. SetupSecurity
 * copies them into Obscured fields, and StaticSetupTableCache indexes each row under every unit ID
 * it lists.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GameData.JsonObject
{
	[System.Serializable]
	[System.Obsolete]
	public class UnitUpperPassiveSkill : BaseGenWithStringID<UnitUpperPassiveSkill>
	{
		[SerializeField]
		private List<string> unitID;

		[SerializeField]
		private int skillLv;

		[SerializeField]
		private List<string> effectIDs;

		public string conceptID;
		public List<ObscuredString> unitIDs_s;
		[System.NonSerialized] public ObscuredInt skillLv_s;
		public List<ObscuredString> effectIDs_s;
		
		public override void SetupSecurity()
		{
			base.SetupSecurity();
			unitIDs_s = unitID.Select(e => (ObscuredString)e).ToList();
			skillLv_s = skillLv;
			effectIDs_s = effectIDs.Select(effectID => (ObscuredString)effectID).ToList();
		}

		public override void StaticSetupTableCache(DataTable<UnitUpperPassiveSkill> dt)
		{
			// For example, a row with unitID ["A","B"] is added to both the "A" sub list and the
			// "B" sub list.
			foreach (var passive in dt.GetRows())
			{
				foreach (var uId in passive.unitID)
				{
					var list = dt.GetSubList(uId);
					list.Add(passive);
				}
			}
		}
	}
}
