/*
 * Upper passive skill row with a string ID, grouped by groupID and pointing to its passive effects
 * by ID. SetupSecurity mirrors group and level into obscured fields. Customize turns effectIDs
 * into PassiveEffect objects through gameData.GetPE, and StaticSetupTableCache adds every row to
 * the table's sub-list for its group.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

namespace GameData.JsonObject
{
	[Serializable]
	public class UpperPassiveSkill_V3 : BaseGenWithStringID<UpperPassiveSkill_V3>
	{
		[SerializeField]
		private string groupID;
		[SerializeField]
		private int skillLv;
		[SerializeField]
		private List<string> effectIDs;
		
		public string conceptID;
		
		[NonSerialized]
		protected List<PassiveEffect> _effects;
		
		[NonSerialized]
		public ObscuredString groupID_s;
		[NonSerialized]
		public ObscuredInt skillLv_s;
		
		public List<PassiveEffect> Effects
		{
			get
			{
				return _effects;
			}
		}
		
		public override void SetupSecurity()
		{
			base.SetupSecurity();
			groupID_s = groupID;
			skillLv_s = skillLv;
		}

		public override void Customize(IGameData gameData)
		{
			base.Customize(gameData);
			
			// The list is recreated on each call and filled in effectIDs order; a null effectIDs
			// throws in the foreach.
			_effects = new List<PassiveEffect>();
			foreach(string effectID in effectIDs)
			{
				Effects.Add(gameData.GetPE(effectID));
			}
		}
		
		public override void StaticSetupTableCache(DataTable<UpperPassiveSkill_V3> dt)
		{
			foreach(UpperPassiveSkill_V3 passive in dt.GetRows())
			{
				// Uses the raw groupID, so this grouping works whether or not SetupSecurity has
				// run.
				dt.GetSubList(passive.groupID).Add(passive);
			}
		}
	}
}
