/*
 * Passive effect that carries either an enlarge percentage or a summon percentage and turns
 * whichever one is set into a text ID suffix and a text parameter. SetupSecurity copies both
 * values into obscured fields, and the branch tests in GetTextIDSuffix and Customize read those
 * copies, so SetupSecurity must run first.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

namespace GameData.JsonObject
{
	[Serializable]
	public class PassiveEffect_NKAHO_TOKEN : PassiveEffect
	{
		[SerializeField]
		private float enlargePct = 0;
		[SerializeField]
		private float summonPct = 0;
		
		[NonSerialized]
		public ObscuredFloat enlargePct_s;
		[NonSerialized]
		public ObscuredFloat summonPct_s;
		
		public override GameEnums.PassiveEffectType GetPassiveEffectType()
		{
			return GameEnums.PassiveEffectType.NKAHO_TOKEN;
		}
		
		public override void SetupSecurity()
		{
			base.SetupSecurity();
			enlargePct_s = enlargePct;
			summonPct_s = summonPct;
		}
		
		protected override string GetTextIDSuffix()
		{
			// Enlarge takes precedence when both are nonzero; when both are zero the suffix is
			// INVALID_SUFFIX and Customize sets no text keys.
			if(enlargePct_s != 0)
			{
				return string.Format("{0}_{1}_enlarge", useType_s, targetType_s);
			}
			else if(summonPct_s != 0)
			{
				return string.Format("{0}_{1}_summon", useType_s, targetType_s);
			}
			return "INVALID_SUFFIX";
		}
		
		public override void Customize(IGameData gameData)
		{
			base.Customize(gameData);
			if(enlargePct_s != 0)
			{
				SetKeysAndValuesForText(new string[]{"enlargePct"}, new double[]{enlargePct});
			}
			else if(summonPct_s != 0)
			{
				SetKeysAndValuesForText(new string[]{"summonPct"}, new double[]{summonPct});
			}
		}
    }
}
