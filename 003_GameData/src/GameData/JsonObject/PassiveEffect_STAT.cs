/*
 * Stat-changing passive effect. The data gives a stat name, an apply type and a value, and
 * SetupSecurity mirrors them into obscured fields. Customize then picks the
 * PassiveEffect_STAT_ValueFormat row whose stat and applyType strings match these. The same two
 * strings feed the text ID suffix and the per-key format text ID. StatType and ApplyType parse
 * them lazily into enums.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

namespace GameData.JsonObject
{
	[Serializable]
	public class PassiveEffect_STAT : PassiveEffect
	{
		[SerializeField]
		private string stat;
		[SerializeField]
		private string applyType;
		[SerializeField]
		private float value;
		
		[NonSerialized]
		public ObscuredString stat_s;
		[NonSerialized]
		public ObscuredString applyType_s;
		[NonSerialized]
		public ObscuredFloat value_s;
		
		/// <summary>
		/// Set by Customize to the format row chosen by the stat and apply-type match; it is unset
		/// before Customize runs.
		/// </summary>
		protected PassiveEffect_STAT_ValueFormat _format;
		
		/// <summary>
		/// Enum caches; NULL_VAL marks "not parsed yet", so they are filled on first read of
		/// StatType or ApplyType.
		/// </summary>
		private GameEnums.StatTypeEnum _statType = GameEnums.StatTypeEnum.NULL_VAL;
		private GameEnums.StatApplyTypeEnum _applyType = GameEnums.StatApplyTypeEnum.NULL_VAL;
		
		public override GameEnums.PassiveEffectType GetPassiveEffectType()
		{
			return GameEnums.PassiveEffectType.STAT;
		}

		public GameEnums.StatTypeEnum StatType
		{
			get
			{
				if(_statType == GameEnums.StatTypeEnum.NULL_VAL)
				{
					// Parses the obscured copy, so this needs SetupSecurity to have run;
					// Enum.Parse throws on a null or unknown name.
					_statType = (GameEnums.StatTypeEnum)Enum.Parse(typeof(GameEnums.StatTypeEnum), (string)stat_s);
				}
				return _statType;
			}
		}
		
		public GameEnums.StatApplyTypeEnum ApplyType
		{
			get
			{
				if(_applyType == GameEnums.StatApplyTypeEnum.NULL_VAL)
				{
					_applyType = (GameEnums.StatApplyTypeEnum)Enum.Parse(typeof(GameEnums.StatApplyTypeEnum), (string)applyType_s);
				}
				return _applyType;
			}
		}
		
		public override void SetupSecurity()
		{
			base.SetupSecurity();
			stat_s = stat;
			applyType_s = applyType;
			value_s = value;
		}

		public override void Customize(IGameData gameData)
		{
			base.Customize(gameData);
			
			ObscuredString strStatType = stat_s;
			ObscuredString strStatApplyType = applyType_s;
			// The predicate requires an exact, case-sensitive match of both strings; the matching
			// row found by Find becomes _format.
			_format = gameData.GetList<PassiveEffect_STAT_ValueFormat>().Find(
				delegate (PassiveEffect_STAT_ValueFormat item)
				{
					return item.stat.Equals((string)strStatType) && item.applyType.Equals((string)strStatApplyType);
				}
			);
			SetKeysAndValuesForText(new string[]{"value"}, new double[]{ value });
		}
		
		protected override string GetTextIDSuffix()
		{
			return string.Format("{0}_{1}_{2}", contentType_s, useType_s, stat_s);
		}
		
		/// <summary>
		/// Example: with FormatTextPrefix P, stat "A" and apply type "B", the base ID is "P_A_B",
		/// which BuildFormatTextID combines with the key.
		/// </summary>
		protected override string GetFormatTextIDForKey(string key)
		{
			return PassiveEffect.BuildFormatTextID(string.Format("{0}_{1}_{2}", FormatTextPrefix, stat_s, applyType_s), key);
		}
	}
}
