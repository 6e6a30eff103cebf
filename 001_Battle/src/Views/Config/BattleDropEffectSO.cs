/*
 * Per-battle drop settings, added on top of the inherited movement ranges. They cover whether
 * drops show, the chance and count ranges for drops on hit and on death, relative weights for
 * gold, crystal and essence, and the gap between consecutive drops. The count properties and
 * NextDrop call the random helpers again on every read; nothing is cached.
 */
using FENVOLIA.Helper;
using Sirenix.OdinInspector;
using Utils = FENVOLIA.Helper.Utils;
using UnityEngine;

namespace Views.Config
{
	[CreateAssetMenu(fileName = "New BattleDropEffectSO", menuName = "ProjectFF/BattleDropEffectSO", order = 2)]
	public class BattleDropEffectSO : BattleDropMovementSO
	{
		[Tooltip("인게임 전투에서의 드랍 연출 적용 여부")]
		public bool TurnOnDropEffect = true;
		
		

		[Header("적 타격 시 드랍")]
		public float DropPecentDamage = 50;
		[Range(1, 100)]
		public int DropCountDamageMin = 1;
		[Range(1, 100)]
		public int DropCountDamageMax = 3;
		/// <summary>
		/// Passes Max + 1 as the upper argument, so the defaults 1 and 3 call RandIntIn(1, 4).
		/// </summary>
		public int DropCountDamage => Utils.RandIntIn(DropCountDamageMin, DropCountDamageMax+1);

		

		[Header("적 사망 시 드랍")]
		[Range(1, 100)]
		public int DropCountDeadMin = 2;
		[Range(1, 100)]
		public int DropCountDeadMax = 5;
		public int DropCountDead => Utils.RandIntIn(DropCountDeadMin, DropCountDeadMax + 1);
		
		
		[Header("드랍되는 재화 비중 (상대 확률)")]
		[Range(0, 1000)]
		public float DropRateGold = 100;
		[Range(0, 1000)]
		public float DropRateCrystal = 30;
		[Range(0, 1000)]
		public float DropRateEssence = 10;

		public GameEnums.BattleDrop NextDrop
		{
			get
			{
				// Makes a weighted pick. With the defaults 100, 30 and 10 the total is 140. A draw
				// of 115 is not below 100 but is below 130, so it yields crystal, while 135 yields
				// essence. If every weight is zero, gold is returned.
				var totalRate = DropRateGold + DropRateCrystal + DropRateEssence;
				
				// 0 예외처리
				if (totalRate == 0)
				{
					return GameEnums.BattleDrop.DropGold;
				}

				var rand = Utils.RandFloatIn(0, totalRate);
				
				// 골드
				if (rand < DropRateGold)
				{
					return GameEnums.BattleDrop.DropGold;
				}

				// 메모리 크리스탈
				if (rand < DropRateGold + DropRateCrystal)
				{
					return GameEnums.BattleDrop.DropCrystal;
				}
				
				// 메모리 에센스
				return GameEnums.BattleDrop.DropEssence;
			}
		}

		
		
		[Header("연속 드랍의 등장 간격 (초)")]
		[Range(0.0001f, 10f)]
		public float DropGapBetweenDrops = 0.1f;
		

		/// <summary>
		/// Checks only the battle-specific asset, not a variant or the shared fallback.
		/// </summary>
		public static bool HasStaticForBattleName(string battleName)
		{
			BattleDropEffectSO staticForBattleName = Contexts.Meta.AssetService.GetStaticSO<BattleDropEffectSO>("so", $"Battle/Config/BattleDropEffect_{ battleName }");
			return staticForBattleName != null;
		}


		/// <summary>
		/// Falls back in three steps. With battle "A" and variant "B" it tries
		/// BattleDropEffect_A_B, then BattleDropEffect_A, then the shared BattleDropEffect, and
		/// returns the last result even if it is null.
		/// </summary>
		public static BattleDropEffectSO GetStaticForBattleName(string battleName, string variant = null)
		{
			BattleDropEffectSO staticForBattleName;
			if (variant != null)
			{
				// Variant 가 있다면 우선 선택
				staticForBattleName = Contexts.Meta.AssetService.GetStaticSO<BattleDropEffectSO>("so", $"Battle/Config/BattleDropEffect_{ battleName }_{ variant }");
				if (staticForBattleName != null)
				{
					return staticForBattleName;
				}
			}

			// Variant가 없다면 기본값 선택
			staticForBattleName = Contexts.Meta.AssetService.GetStaticSO<BattleDropEffectSO>("so", $"Battle/Config/BattleDropEffect_{ battleName }");
			if (staticForBattleName != null)
			{
				return staticForBattleName;
			}
			
			// 그래도 없다면?
			return Contexts.Meta.AssetService.GetStaticSO<BattleDropEffectSO>("so", "Battle/Config/BattleDropEffect");
		}
	}
}
