/*
 * Holds per-rarity stat bonuses that the data stores as integers. SetupSecurity copies them into
 * obscured fields for the anti-cheat library, and the table keys each row by its rarity.
 */
using System;
using UnityEngine;

namespace GameData.JsonObject
{
	[Serializable]
	public class UnitStatBonusLevel : BaseGen<UnitStatBonusLevel>,ISecureGameData
	{
		[SerializeField]
		private int rarity; // 레어리티
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt rarity_s;

		[SerializeField]
		private int innerLevel; // 내부레벨
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt innerLevel_s;

		/// <summary>
		/// Stored as int in the data but copied into an ObscuredFloat, so the int-to-float
		/// conversion happens in SetupSecurity; the same holds for the other *_up fields.
		/// </summary>
		[SerializeField]
		private int ad_up; // 물리공격력 증가
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ad_up_s;

		[SerializeField]
		private int ap_up; // 마법공격력 증가
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ap_up_s;

		[SerializeField]
		private int hp_up; // 체력 증가
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat hp_up_s;

		[SerializeField]
		private int ad_def_up; // 물리방어력 증가
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ad_def_up_s;

		[SerializeField]
		private int ap_def_up; // 마법방어력 증가
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ap_def_up_s;

		/// <summary>
		/// Rows are looked up by their integer rarity rather than by a string ID.
		/// </summary>
		public override object GetTableKey() { return rarity; }

		/// <summary>
		/// The _s fields carry no data from the row until this method has run.
		/// </summary>
		public void SetupSecurity()
		{
			rarity_s = rarity;
			innerLevel_s = innerLevel;
			ad_up_s = ad_up;
			ap_up_s = ap_up;
			hp_up_s = hp_up;
			ad_def_up_s = ad_def_up;
			ap_def_up_s = ap_def_up;
		}
	}
}
