/*
 * Reward passive effect whose reward type, feature and value come straight from data, with no
 * obscured copies. The suffix joins the content type with the raw feature and type strings, and
 * Customize publishes the value for text.
 */
using System;
using UnityEngine;

namespace GameData.JsonObject{
	[Serializable]
	public class PassiveEffect_REWARD : PassiveEffect
	{
		public string rewardType;
		
		[SerializeField]
		private string rewardFeature;
		[SerializeField]
		private float value;
		
		/// <summary>
		/// Cached parse of rewardFeature; NULL_VAL means it has not been parsed yet.
		/// </summary>
		private GameEnums.PsvEffRewardFeature _rewardFeature = GameEnums.PsvEffRewardFeature.NULL_VAL;
		
		public override GameEnums.PassiveEffectType GetPassiveEffectType()
		{
			return GameEnums.PassiveEffectType.REWARD;
		}
		
		public float Value
		{
			get
			{
				return value;
			}
		}
		
		public GameEnums.PsvEffRewardFeature RewardFeature
		{
			get
			{
				// The first read parses the raw string with Enum.Parse, which throws if the string
				// is null or names no member. A string that parses to NULL_VAL is parsed again on
				// every read.
				if(_rewardFeature == GameEnums.PsvEffRewardFeature.NULL_VAL)
				{
					_rewardFeature = (GameEnums.PsvEffRewardFeature)Enum.Parse(typeof(GameEnums.PsvEffRewardFeature), rewardFeature);
				}
				return _rewardFeature;
			}
		}

		protected override string GetTextIDSuffix()
		{
			// Example: content type C, feature F and reward type R give "C_F_R".
			return string.Format("{0}_{1}_{2}", contentType_s, rewardFeature, rewardType);
		}
		
		public override void Customize (IGameData gameData)
		{
			base.Customize(gameData);
			SetKeysAndValuesForText(new string[]{
				"value"}, 
				new double[]{
				value});
		}
	}
}
