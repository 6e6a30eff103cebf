/*
 * Single shared asset, loaded from a fixed path, holding two timings for drops that fly to the
 * reward box. One is the delay before the box effect bursts; the other is the time the floating
 * images take to reach the box.
 */
using Sirenix.OdinInspector;
using Utils = FENVOLIA.Helper.Utils;
using UnityEngine;

namespace Views.Config
{
	[CreateAssetMenu(fileName = "New BattleDropToBoxEffectSO", menuName = "ProjectFF/BattleDropToBoxEffectSO", order = 2)]
	public class BattleDropToBoxEffectSO : AssetSOBase
	{
		[Header("InGame Drop Effects to Box")]
		
		[Header("사라진 후 방치 상자에 이펙트가 터지기 전까지의 딜레이")]
		[Range(0.0001f, 1.5f)]
		public  float DropBoxEffectDelay = 0.3f;

		[Header("방치 보상 상자 주변에 뜨는 이미지가 상자까지 도착하는 시간")]
		[Range(0.0001f, 2f)]
		public float DropRewardBoxEnterTime = 0.5f;

		public static BattleDropToBoxEffectSO GetStatic()
		{
			return Contexts.Meta.AssetService.GetStaticSO<BattleDropToBoxEffectSO>("so", "Battle/Config/BattleDropToBoxEffect");
		}
	}
}
