/*
 * Triggered passive effect. The data holds a condition (type, value and HP unit type) and one
 * payload: an active effect set, a crowd-control type with a duration, a push radius, a heal
 * percent, a recovery/dispel type, a cooldown reset or an HP true-damage percent. SetupSecurity
 * mirrors every serialized field into an obscured copy, and the enum properties parse those copies
 * lazily. GetTextIDSuffix and Customize walk the payloads in the same priority order, so the text
 * ID and its parameters describe the same branch. They read the _s copies, so SetupSecurity must
 * run before them.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

namespace GameData.JsonObject
{
	[Serializable]
	public class PassiveEffect_TRIGGER : PassiveEffect
	{
		[SerializeField]
		private string conditionType;
		[SerializeField]
		private float conditionValue;
		[SerializeField]
		private string condHPUnitType;
		[SerializeField]
		private bool isOFD;
		[SerializeField]
		private string activeEffectSetID;
		[SerializeField]
		private string ccType;
		[SerializeField]
		private float ccDuration;
		[SerializeField]
		private float pushRadius;
		[SerializeField]
		private float healPct;
		[SerializeField]
		private string rcvyDspType;
		/// <summary>
		/// Defaults to -1, so a row without resetCool fails the "resetCool &gt;= 0" tests, while an
		/// explicit 0 counts as set.
		/// </summary>
		[SerializeField]
		private float resetCool = -1;
		[SerializeField]
		private float hpTrueDmgPct;
		
		[NonSerialized]
		public ObscuredString conditionType_s;
		[NonSerialized]
		public ObscuredFloat conditionValue_s;
		[NonSerialized]
		public ObscuredString condHPUnitType_s;
		[NonSerialized]
		public ObscuredBool isOFD_s;
		[NonSerialized]
		public ObscuredString activeEffectSetID_s;
		[NonSerialized]
		public ObscuredString ccType_s;
		[NonSerialized]
		public ObscuredFloat ccDuration_s;
		[NonSerialized]
		public ObscuredFloat pushRadius_s;
		[NonSerialized]
		public ObscuredFloat healPct_s;
		[NonSerialized]
		public ObscuredString rcvyDspType_s;
		[NonSerialized]
		public ObscuredFloat resetCool_s;
		[NonSerialized]
		public ObscuredFloat hpTrueDmgPct_s;
		
		/// <summary>
		/// Lazily filled enum caches; NULL_VAL means not parsed yet.
		/// </summary>
		private GameEnums.PsvEff_TRIGGER_ConditionType _conditionType = GameEnums.PsvEff_TRIGGER_ConditionType.NULL_VAL;
		private GameEnums.PsvEff_TRIGGER_CondHPUnitType _condHPUnitType = GameEnums.PsvEff_TRIGGER_CondHPUnitType.NULL_VAL;
		private GameEnums.CCType _ccType = GameEnums.CCType.NULL_VAL;
		private GameEnums.PsvEffRecoveryDispelType _rcvyDspType = GameEnums.PsvEffRecoveryDispelType.NULL_VAL;

		public override GameEnums.PassiveEffectType GetPassiveEffectType()
		{
			return GameEnums.PassiveEffectType.TRIGGER;
		}
		
		public GameEnums.PsvEff_TRIGGER_ConditionType ConditionType
		{
			get
			{
				// There is no empty-string guard here, so a null or unknown conditionType makes
				// Enum.Parse throw on first read.
				if(_conditionType == GameEnums.PsvEff_TRIGGER_ConditionType.NULL_VAL)
				{
					_conditionType = (GameEnums.PsvEff_TRIGGER_ConditionType)Enum.Parse(typeof(GameEnums.PsvEff_TRIGGER_ConditionType), (string)conditionType_s);
				}
				return _conditionType;
			}
		}
		
		public GameEnums.PsvEff_TRIGGER_CondHPUnitType CondHPUnitType
		{
			get
			{
				if(_condHPUnitType == GameEnums.PsvEff_TRIGGER_CondHPUnitType.NULL_VAL)
				{
					_condHPUnitType = (GameEnums.PsvEff_TRIGGER_CondHPUnitType)Enum.Parse(typeof(GameEnums.PsvEff_TRIGGER_CondHPUnitType), (string)condHPUnitType_s);
				}
				return _condHPUnitType;
			}
		}
		
		public GameEnums.CCType CCType
		{
			get
			{
				// A null or empty ccType means there is no CC payload. It returns NULL_VAL without
				// parsing, and that is the value the suffix and Customize test to skip the CC
				// branch.
				if(string.IsNullOrEmpty(ccType_s))
				{
					return GameEnums.CCType.NULL_VAL;
				}
				if(_ccType == GameEnums.CCType.NULL_VAL)
				{
					_ccType = (GameEnums.CCType)Enum.Parse(typeof(GameEnums.CCType), (string)ccType_s);
				}
				return _ccType;
			}
		}
		
		public GameEnums.PsvEffRecoveryDispelType RcvyDspType
		{
			get
			{
				// A null or empty rcvyDspType returns NULL_VAL without calling Enum.Parse.
				if(string.IsNullOrEmpty(rcvyDspType_s))
				{
					return GameEnums.PsvEffRecoveryDispelType.NULL_VAL;
				}
				if(_rcvyDspType == GameEnums.PsvEffRecoveryDispelType.NULL_VAL)
				{
					_rcvyDspType = (GameEnums.PsvEffRecoveryDispelType)Enum.Parse(typeof(GameEnums.PsvEffRecoveryDispelType), (string)rcvyDspType_s);
				}
				return _rcvyDspType;
			}
		}
		
		public override void SetupSecurity()
		{
			base.SetupSecurity();
			conditionType_s = conditionType;
			conditionValue_s = conditionValue;
			condHPUnitType_s = condHPUnitType;
			isOFD_s = isOFD;
			activeEffectSetID_s = activeEffectSetID;
			ccType_s = ccType;
			ccDuration_s = ccDuration;
			pushRadius_s = pushRadius;
			healPct_s = healPct;
			rcvyDspType_s = rcvyDspType;
			resetCool_s = resetCool;
			hpTrueDmgPct_s = hpTrueDmgPct;
		}

		/// <summary>
		/// Gives the base class the obscured set ID, which is null or empty when this trigger has
		/// no active-effect-set payload.
		/// </summary>
		protected override string GetActiveEffectSetID()
		{
			return activeEffectSetID_s;
		}

		protected override string GetTextIDSuffix()
		{
			// Priority: effect set, CC type, push, heal, recovery/dispel, resetCool, hpTrueDmgPct;
			// the first match picks the format. Example: no set ID, empty ccType and pushRadius 3
			// give "content_use_condition_push_effApplyType".
			if(!string.IsNullOrEmpty(activeEffectSetID_s))
			{
				return string.Format("{0}_{1}_{2}_{3}_{4}", contentType_s, useType_s, conditionType_s, activeEffectSetID_s, effApplyType_s);
			}
			else if(CCType != GameEnums.CCType.NULL_VAL)
			{
				return string.Format("{0}_{1}_{2}_{3}_{4}", contentType_s, useType_s, conditionType_s, CCType.ToString(), effApplyType_s);
			}
			else if(pushRadius != 0)
			{
				return string.Format("{0}_{1}_{2}_push_{3}", contentType_s, useType_s, conditionType_s, effApplyType_s);
			}
			else if(healPct != 0)
			{
				return string.Format("{0}_{1}_{2}_heal_{3}", contentType_s, useType_s, conditionType_s, effApplyType_s);
			}
			else if(!string.IsNullOrEmpty(rcvyDspType_s))
			{
				return string.Format("{0}_{1}_{2}_{3}_{4}", contentType_s, useType_s, conditionType_s, rcvyDspType_s, effApplyType_s);
			}
			else if(resetCool >= 0)
			{
				return string.Format("{0}_{1}_{2}_resetCool_{3}", contentType_s, useType_s, conditionType_s, effApplyType_s);
			}
			else if(hpTrueDmgPct != 0)
			{
				return string.Format("{0}_{1}_{2}_hpTrueDmgPct_{3}", contentType_s, useType_s, conditionType_s, effApplyType_s);
			}
			// Reached when no payload is set, for example with resetCool at -1 and every other
			// payload zero or empty.
			return "INVALID_SUFFIX";
		}
		
		public override void Customize(IGameData gameData)
		{
			base.Customize(gameData);
			// Follows the suffix priority so the keys fit the chosen text. Each branch passes
			// conditionValue and effApplyCount (cast to int), plus the payload's own number where
			// it has one.
			if(!string.IsNullOrEmpty(activeEffectSetID_s))
			{
				SetKeysAndValuesForText(new string[]{"conditionValue", "effApplyCount"}, new double[]{conditionValue, (int)effApplyCount_s});
			}
			else if(CCType != GameEnums.CCType.NULL_VAL)
			{
				SetKeysAndValuesForText(new string[]{"conditionValue", "ccDuration", "effApplyCount"}, new double[]{conditionValue, ccDuration, (int)effApplyCount_s});
			}
			else if(pushRadius != 0)
			{
				SetKeysAndValuesForText(new string[]{"conditionValue", "pushRadius", "effApplyCount"}, new double[]{conditionValue, pushRadius, (int)effApplyCount_s});
			}
			else if(healPct != 0)
			{
				SetKeysAndValuesForText(new string[]{"conditionValue", "healPct", "effApplyCount"}, new double[]{conditionValue, healPct, (int)effApplyCount_s});
			}
			else if(RcvyDspType != GameEnums.PsvEffRecoveryDispelType.NULL_VAL)
			{
				SetKeysAndValuesForText(new string[]{"conditionValue", "effApplyCount"}, new double[]{conditionValue, (int)effApplyCount_s});
			}
			else if(resetCool >= 0)
			{
				SetKeysAndValuesForText(new string[]{"conditionValue", "resetCool", "effApplyCount"}, new double[]{conditionValue, resetCool, (int)effApplyCount_s});
			}
			else if(hpTrueDmgPct >= 0)
			{
				SetKeysAndValuesForText(new string[]{"conditionValue", "hpTrueDmgPct", "effApplyCount"}, new double[]{conditionValue, hpTrueDmgPct, (int)effApplyCount_s});
			}
		}
	}
}
