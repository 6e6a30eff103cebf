/*
 * Passive skill row with a string ID that belongs to a group and lists the IDs of its passive
 * effects. SetupSecurity mirrors group, number and level into obscured fields. Customize resolves
 * each effect ID into Effects through gameData.GetPE, and StaticSetupTableCache files every row
 * under its groupID in the table's sub-lists.
 */
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

namespace GameData.JsonObject
{
	[Serializable]
	public class PassiveSkill_V3 : BaseGenWithStringID<PassiveSkill_V3>
	{
		[SerializeField]
		private string groupID;
		[SerializeField]
		private int skillNo;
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
		public ObscuredInt skillNo_s;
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
			skillNo_s = skillNo;
			skillLv_s = skillLv;
		}

		public override void Customize(IGameData gameData)
		{
			base.Customize(gameData);
			
			// The list is rebuilt on each Customize call, in effectIDs order; a null effectIDs
			// throws in the foreach.
			_effects = new List<PassiveEffect>();
			foreach(string effectID in effectIDs)
			{
				Effects.Add(gameData.GetPE(effectID));
			}
		}
		
		public override void StaticSetupTableCache(DataTable<PassiveSkill_V3> dt)
		{
			foreach(PassiveSkill_V3 passive in dt.GetRows())
			{
				// Keys on the raw groupID, so the grouping does not depend on SetupSecurity having
				// run.
				dt.GetSubList(passive.groupID).Add(passive);
			}
		}
	}
}
