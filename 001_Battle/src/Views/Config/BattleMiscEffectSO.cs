/*
 * Single shared asset with placement values for the effect shown when a relic set effect triggers.
 * Its Y position defaults to 19 and its X gap to 3.
 */
using UnityEngine;

namespace Views.Config
{
	[CreateAssetMenu(fileName = "New BattleMiscEffectSO", menuName = "ProjectFF/BattleMiscEffectSO")]
	public class BattleMiscEffectSO : AssetSOBase
	{
		[Header("악보 세트 효과 발동시 연출의 Y좌표")]
		public float RelicSetTriggerEffectPosY = 19f;

		[Header("악보 세트 효과 발동시 연출의 X Gap")]
		public float RelicSetTriggerEffectPosGapX = 3f;

		public static BattleMiscEffectSO GetStatic()
		{
			return Contexts.Meta.AssetService.GetStaticSO<BattleMiscEffectSO>("so", "Battle/Config/BattleMiscEffect");
		}
	}

}
