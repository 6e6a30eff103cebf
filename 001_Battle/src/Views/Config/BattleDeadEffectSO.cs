/*
 * Chooses the death or retire effect prefab path for a unit. Inspector fields hold default paths
 * for normal monsters, bosses and playable characters. Two override lists exist, one keyed by
 * exact unit ID and one by text found in the unit's prefab path. Every path is exposed with
 * ".prefab" removed. GetEffectPathFor tries the ID list first, then the prefab-path list, then the
 * defaults.
 */
using GameData.JsonObject;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Views.Config
{
	[CreateAssetMenu(fileName = "New BattleDeadEffectSO", menuName = "ProjectFF/BattleDeadEffectSO")]
	public class BattleDeadEffectSO : AssetSOBase
	{
		public const string EffectPathBase = AssetBasePath + "TypeB/Effects";
		
		
		
		[Header("몬스터(일반) 사망 연출")]
		[SerializeField]
		private string DeadEffectPathExtNormal = "Dead/gravestone_1";
		public string DeadEffectPathNormal => RemovePrefabExt(DeadEffectPathExtNormal);

		[Header("몬스터(보스) 사망 연출")]
		[SerializeField]
		private string DeadEffectPathExtBoss = "Dead/gravestone_3";
		public string DeadEffectPathBoss => RemovePrefabExt(DeadEffectPathExtBoss);

		[Header("플레이어블 캐릭터(적+아군) 리타이어 연출")]
		[SerializeField]
		private string DeadEffectPathExtChar = "Dead/gravestone_1";
		public string DeadEffectPathChar => RemovePrefabExt(DeadEffectPathExtChar);

		[Header("플레이어블 캐릭터(적+아군) 리타이어 연출(Airborne 시)")]
		[SerializeField]
		private string DeadEffectPathExtCharAirborne = "Dead/gravestone_1";
		public string DeadEffectPathCharAirborne => RemovePrefabExt(DeadEffectPathExtCharAirborne);


		/// <summary>
		/// Entries match on a substring of the unit's prefabPath, so a short search text can hit
		/// several prefabs. The first matching entry in list order wins.
		/// </summary>
		public List<MonAnimVariant> MonAnimVariants;
		
		[Serializable]
		public class MonAnimVariant
		{
			[SerializeField]
			private string monAnimSearch;
			public string MonAnimSearch => monAnimSearch;


			[SerializeField]
			private string effectPathExt;
			public string EffectPath => RemovePrefabExt(effectPathExt);
		}

		public List<UnitIDVariant> UnitIDVariants;
		[Serializable]
		public class UnitIDVariant
		{
			[SerializeField]
			private string unitID;
			public string UnitID => unitID;


			[SerializeField]
			private string effectPathExt;
			public string EffectPath => RemovePrefabExt(effectPathExt);
		}
		


		public static BattleDeadEffectSO GetStatic()
		{
			return Contexts.Meta.AssetService.GetStaticSO<BattleDeadEffectSO>("so", "Battle/Config/BattleDeadEffect");
		}

		public string GetEffectPathFor(Unit dUnit, bool forBoss, bool airborne)
		{
			// 유닛 ID에 특화된(?) 연출 처리연출
			if (UnitIDVariants != null)
			{
				// Compares each entry with dUnit.id for an exact, case-sensitive match, and the
				// first valid entry wins.
				foreach (var variant in UnitIDVariants)
				{
					// Entries with an empty key or an empty path are skipped. A path of just
					// ".prefab" counts as empty once it is stripped.
					if (string.IsNullOrEmpty(variant.UnitID) ||
						string.IsNullOrEmpty(variant.EffectPath))
					{
						continue;
					}

					// 찾았다면
					if (variant.UnitID == dUnit.id)
					{
						return variant.EffectPath;
					}
				}
			}
			

			// 몬스터 anim.txt에 따른 연출
			if (MonAnimVariants != null)
			{
				foreach (var variant in MonAnimVariants)
				{
					if (string.IsNullOrEmpty(variant.MonAnimSearch) ||
						string.IsNullOrEmpty(variant.EffectPath))
					{
						continue;
					}
					
					// 찾았다면
					if (dUnit.prefabPath.Contains(variant.MonAnimSearch))
					{
						return variant.EffectPath;
					}
				}
			}

			// 미존한 몬스터, 캐릭터 기본값(??)
			if (!forBoss)
			{
				// A boss gets the boss path whatever its anim or airborne state. Otherwise a
				// monster-type anim gets the normal path, and a character gets the airborne path
				// only when airborne. For example, forBoss false, not monster and airborne true
				// gives DeadEffectPathCharAirborne.
				if (dUnit.IsMonsterTypeAnim())
				{
					return DeadEffectPathNormal;
				}
				if (!airborne)
				{
					return DeadEffectPathChar;
				}
				return DeadEffectPathCharAirborne;
			}
			return DeadEffectPathBoss;
		}
	}
}
