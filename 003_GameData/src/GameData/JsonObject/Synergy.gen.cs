/*
 * Defines synergies and the effect rows that belong to them. SetupSecurity fills each
 * SynergyEffect's obscured fields, and its Customize resolves each effect id to a PassiveEffect.
 * Synergy.Customize then gathers every SynergyEffect whose synergyID_s equals its own id. Because
 * it reads synergyID_s, it needs SetupSecurity to have run on the effect rows first.
 */
namespace GameData.JsonObject
{
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using CodeStage.AntiCheat.ObscuredTypes;
	using FF.Types;
	using UnityEngine;
	
	
	[Serializable]
    public class Synergy : BaseWithStringID
    {
		/// <summary>
		/// For id X the keys are SYN_X and SYD_X.
		/// </summary>
		public string NameTextID => $"SYN_{id}";
		public string DescTextID => $"SYD_{id}";
		public List<SynergyEffect> SynergyEffects = new List<SynergyEffect>();

		public Boolean overlap;
		public string iconPrefabPath;

		public override void Customize(IGameData gameData)
        {
			base.Customize(gameData);
						
			// Clearing first stops a repeated Customize from adding the same effects twice.
			this.SynergyEffects.Clear();
			
			foreach(var d in gameData.GetList<SynergyEffect>())
			{
				if (d.synergyID_s == id)
					SynergyEffects.Add(d);
			}
        }

	}
	
	
	[Serializable]
    public class SynergyEffect : BaseWithStringID
    {
		public string DescTextID => $"SYED_{id}";

		[SerializeField]
        private System.String synergyID;
		[SerializeField]
        private System.Int32 count;
		[SerializeField]
        private List<System.String> effectIDs;
		[NonSerialized]
        protected List<PassiveEffect> _effects;

		public System.String buffPrefab;

		[NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredString synergyID_s;
		[NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt count_s;
		
		public List<CodeStage.AntiCheat.ObscuredTypes.ObscuredString> effectIDs_s;
		public List<PassiveEffect> Effects { get { return _effects; } }

		public override void SetupSecurity()
        {
            base.SetupSecurity();
            synergyID_s = synergyID;
            count_s = count;
            // Each raw id becomes one obscured entry, in the same order.
            effectIDs_s = effectIDs.Select(effectID => (ObscuredString) effectID).ToList();
        }
		public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);
			
			// A fresh list is built on each Customize, so earlier results are dropped.
			this._effects = new List<PassiveEffect>();
			
			// Effects keep the order of effectIDs, one entry per id, duplicates included.
			foreach(string effectId in this.effectIDs)
			{
				this.Effects.Add(gameData.GetPE(effectId));	
			}
        }
	}
}
