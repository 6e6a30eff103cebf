/*
 * Obsolete passive skill row for one or more units. SetupSecurity copies the unit IDs, skill
 * number, level and effect IDs into CodeStage AntiCheat Obscured fields. Customize resolves the
 * effect IDs into PassiveEffect objects, and StaticSetupTableCache groups rows by unit ID.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GameData.JsonObject
{
	[System.Serializable]
	[System.Obsolete]
	public class UnitNewPassiveSkill : BaseGenWithStringID<UnitNewPassiveSkill>
	{
		[SerializeField]
		private List<string> unitID;

		[SerializeField]
		private int skillNo;

		[SerializeField]
		private int skillLv;

		[SerializeField]
		private List<string> effectIDs;

		public string conceptID;

		[System.NonSerialized]
		protected List<PassiveEffect> _effects;
		public List<PassiveEffect> Effects { get { return _effects; } }

		public List<ObscuredString> unitIDs_s;
		[System.NonSerialized] public ObscuredInt skillNo_s;
		[System.NonSerialized] public ObscuredInt skillLv_s;
		public List<ObscuredString> effectIDs_s;

		public override void SetupSecurity()
		{
			base.SetupSecurity();
			unitIDs_s = unitID.Select(e => (ObscuredString)e).ToList();
			skillNo_s = skillNo;
			skillLv_s = skillLv;
			effectIDs_s = effectIDs.Select(effectID => (ObscuredString)effectID).ToList();
		}

		public override void Customize(IGameData gameData)
		{
			base.Customize(gameData);
			// Effects keep the order of effectIDs, and a repeated ID adds a second entry.
			_effects = new List<PassiveEffect>();
			foreach (var id in effectIDs)
			{
				Effects.Add(gameData.GetPE(id));
			}
		}

		public override void StaticSetupTableCache(DataTable<UnitNewPassiveSkill> dt)
		{
			// A row that lists several units is added to each of their sub lists, so it can appear
			// under many keys. The grouping reads the raw unitID list, not unitIDs_s.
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
