using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace Views
{
	/// <summary> 아트 정보. 주로 공격시에 발생하는 이펙트 저장. </summary>
	[DisallowMultipleComponent]
	public class UnitArtInfo : MonoBehaviour
	{
		/// <summary>
		/// The numeric values are stored in serialized assets, so existing members must keep their
		/// numbers. Skill1 starts at 1000, the type motions at 1100, NOT_SET is 999 and Custom is
		/// 9999.
		/// </summary>
		public enum AttackMotionT
		{
			Attack1,					// 기본 무기로 타격을 하는 동작
			Attack2, 					// 기본 무기로 타격을 하는 동작2 (attack1 사용시 이 모션이 자동으로 바인드.)
			Attack3,
			Attack4,
			Attack5,
			Attack6,
			
			Skill1 = 1000,				// 스킬용 무기로 사용하는 모션. 원거리 유닛은 Skill1은 공격 1 로도 활용. (3)
			Skill2,						// 스킬용 무기로 사용하는 모션. 원거리 유닛은 Skill2는 공격 2 로도 활용. (4)
			Skill3,                    	// 스킬용 무기로 사용하는 모션. 원거리 유닛은 Skill3는 공격 3 로도 활용. (5)
			Skill4,                    	// 스킬용 무기로 사용하는 모션. 원거리 유닛은 Skill4는 공격 4 로도 활용. (6)
			Skill5,                    	// 스킬용 무기로 사용하는 모션. 원거리 유닛은 Skill5는 공격 5 로도 활용. (7)
			Skill6,						// 스킬용 무기로 사용하는 모션. 원거리 유닛은 Skill6는 공격 6 로도 활용. (8)
			Skill7,                     // 스킬용 무기로 사용하는 모션. 원거리 유닛은 Skill7는 공격 7 로도 활용. (9) ~ 원거리에서는 (공격 무시 모션)
			Skill8,                     // 스킬용 무기로 사용하는 모션. 원거리 유닛은 Skill8는 공격 8 로도 활용. (10) ~ 원거리에서는 (특수 모션 2)
			Skill9,                     // 스킬용 무기로 사용하는 모션. 원거리 유닛은 Skill9는 공격 9 로도 활용. (11) ~ 원거리에서는 (특수 모션 3)
			Skill10,                    // 스킬용 무기로 사용하는 모션. 원거리 유닛은 Skill10는 공격 10 로도 활용. (12) ~ 같은 애니메이션 Skill2 공유하여 사용
			Skill11,                    // 스킬용 무기로 사용하는 모션. 원거리 유닛은 Skill11는 공격 11 로도 활용. (13) 
			Skill12,                    // 스킬용 무기로 사용하는 모션. 원거리 유닛은 Skill12는 공격 12 로도 활용. (14)

			// 타입별 모션
			SkillTypeA = 1100,
			SkillTypeB = 1101,
			SkillTypeC = 1102,
			
			Custom = 9999,
			NOT_SET = 999,
			NON_HAND = 10000,
		}

		public enum AttackBehaviourT
		{
			Melee,      // 근거리
			FollowFire, // 직선 발사체
			CurveFire,  // 커브 발사체
			DropFire,   // 투하
			Custom = 999,
		}

		/// <summary>
		/// Cache for Projectiles. It is built on first read and never rebuilt, so later changes to
		/// Projectile or ProjectilesMore are not reflected.
		/// </summary>
		private List<string> _projectiles = null;


		// DEPRECATED
		[Header("스킬 시전 - DEPRECATED")] 
		public AttackMotionT SkillType = AttackMotionT.Skill1;
		[Header("스킬 시전(2번 - 보스) - DEPRECATED")] 
		public AttackMotionT SkillType_2nd = AttackMotionT.NOT_SET;

		[FormerlySerializedAs("AttackType")]
		[Header("일반 공격")]
		public AttackMotionT attackMotionType;
		public string CustomAttackMotion;
		public string CustomSkillMotion;
		public string CustomSkillMotion_2nd;

		[Header("스킬 시전 모션 리스트")] public List<AttackMotionT> SkillTypes;
		
		[Header("공격이 이루어지는 형태")] public AttackBehaviourT attackBehaviorType;

		[Header("원거리 유닛의 발사체가 나가는 본 위치")]
		public string ShotBoneName = "shot_eff";
		
		[Header("일반 공격 타격/발사 시점의 이펙트")] public string AttackEffect;
		[Header("일반 근접 공격시 피격 이펙트")] public List<string> NormalMeleeAtkHitEffects;
		[Header("일반 근접 공격시 크리 피격 이펙트(입력 안하면 일반 공격 피격 이펙트와 동일")] public List<string> NormalMeleeAtkCriHitEffects;

		[Header("원거리 투사체")]
		public string Projectile;
		public List<string> ProjectilesMore;

		[Header("공중 유닛 높이")] public float Altitude = 0f;

		/// <summary>
		/// Returns the animation name for the skill at skillIdx. An index past the end gives an
		/// empty string, and attack motions and NOT_SET give "UNUSED". Custom or any unlisted value
		/// throws.
		/// </summary>
		public string GetSkillMotionName(int skillIdx)
		{
			if (SkillTypes is not null && SkillTypes.Count < skillIdx + 1)
			{
				return string.Empty;
			}

			var type = SkillTypes[skillIdx];
			
			switch (type)
			{
				case AttackMotionT.Attack1:
				case AttackMotionT.Attack2:
				case AttackMotionT.Attack3:
				case AttackMotionT.Attack4:
				case AttackMotionT.Attack5:
				case AttackMotionT.Attack6:
				case AttackMotionT.NOT_SET:
					return "UNUSED";
				
				case AttackMotionT.Skill1:              return "skill_1";
				case AttackMotionT.Skill2:              return "skill_2";
				case AttackMotionT.Skill3:              return "skill_3";
				case AttackMotionT.Skill4:              return "skill_4";
				case AttackMotionT.Skill5:              return "skill_5";
				case AttackMotionT.Skill6:              return "skill_6";
				case AttackMotionT.Skill7:              return "skill_7";
				case AttackMotionT.Skill8:              return "skill_8";
				case AttackMotionT.Skill9:              return "skill_9";
				case AttackMotionT.Skill10:             return "skill_10";
				case AttackMotionT.Skill11:             return "skill_11";
				case AttackMotionT.Skill12:             return "skill_12";
				case AttackMotionT.SkillTypeA:          return "skill_type_a";
				case AttackMotionT.SkillTypeB:          return "skill_type_b";
				case AttackMotionT.SkillTypeC:          return "skill_type_c";
				default:
					throw new System.ArgumentOutOfRangeException();
			}
		}
		/// <summary>
		/// Reading this builds the Projectiles cache if it does not exist yet.
		/// </summary>
		public bool HasProjectile => Projectiles.Count > 0;
		public List<string> Projectiles
		{
			get
			{
				// Projectile comes first, then the non-empty entries of ProjectilesMore in order.
				// Null or empty names are skipped.
				if (_projectiles != null) return _projectiles;
				_projectiles = new List<string>();
				if (!string.IsNullOrEmpty(Projectile))
					_projectiles.Add(Projectile);
				ProjectilesMore?.ForEach(proj =>
				{
					if (!string.IsNullOrEmpty(proj))
						_projectiles.Add(proj);
				});
				return _projectiles;
			}
		}
		/// <summary>
		/// Picks uniformly among the cached projectiles. The int overload of Random.Range excludes
		/// the maximum, so the index stays in range. An empty list gives "".
		/// </summary>
		public string AnyProjectile
		{
			get
			{
				var projs = Projectiles;
				if (projs.Count == 0) return "";
				return projs[Random.Range(0, projs.Count)];
			}
		}

		// Setting In Editor
		void OnValidate()
		{
			// Runs on every inspector edit. AttackEffect, Projectile and all effect and projectile
			// lists must be non-null at this point.
			MakeStringLowercase();
			// Custom is replaced with Skill1 because GetSkillMotionName has no name for Custom and
			// would throw.
			for (var i = 0; i < SkillTypes.Count; ++i)
			{
				if (SkillTypes[i] == AttackMotionT.Custom)
				{
					SkillTypes[i] = AttackMotionT.Skill1;
					Debug.LogError("Custom 타입은 설정 불가능합니다. 필요한 경우 홍길동에게 문의하세요.");
				}
			}
		}

		/// <summary>
		/// Lowercases in place. Every string field and list element it touches must be non-null, or
		/// ToLower throws.
		/// </summary>
		void MakeStringLowercase()
		{
			AttackEffect = AttackEffect.ToLower();
			for (var i = 0; i < NormalMeleeAtkHitEffects.Count; ++i)
			{
				NormalMeleeAtkHitEffects[i] = NormalMeleeAtkHitEffects[i].ToLower();
			}
			for (var i = 0; i < NormalMeleeAtkCriHitEffects.Count; ++i)
			{
				NormalMeleeAtkCriHitEffects[i] = NormalMeleeAtkCriHitEffects[i].ToLower();
			}
			Projectile = Projectile.ToLower();
			for (var i = 0; i < ProjectilesMore.Count; ++i)
			{
				ProjectilesMore[i] = ProjectilesMore[i].ToLower();
			}
		}

		/// <summary>
		/// Moves the deprecated single fields into SkillTypes and replaces any existing list. The
		/// second entry is added only when SkillType_2nd is not NOT_SET.
		/// </summary>
		void ConvertToSkillTypeList()
		{
			if (SkillType_2nd == AttackMotionT.NOT_SET)
			{
				SkillTypes = new List<AttackMotionT> { SkillType };
			}
			else
			{
				SkillTypes = new List<AttackMotionT> { SkillType, SkillType_2nd };
			}
		}
	}
}
