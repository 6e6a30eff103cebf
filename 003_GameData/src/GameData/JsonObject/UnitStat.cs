/*
 * Holds one unit's stat row as loaded by Unity serialization: text fields for specialty, faction,
 * region and monster type, ID lists for skills, synergies and hashtags, and float combat stats.
 * SetupSecurity copies the serialized values into ObscuredString and ObscuredFloat fields from the
 * CodeStage Anti-Cheat library. The Specialty, Region and MonType getters parse from those copies,
 * so SetupSecurity must run before any of them is read. Customize runs against an IGameData to
 * parse the faction and to resolve hashtag IDs into Hashtag rows, which GetHashtags and
 * HashtagEffects then read. The default active skill is found by scanning the UnitActiveSkill
 * table once and is cached after the first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GameData.JsonObject
{
	[Serializable]
	public class UnitStat : BaseWithStringID
	{
		[SerializeField]
		public string specialty;
		/// <summary>
		/// NONE doubles as the "not yet parsed" marker for the lazy getter below.
		/// </summary>
		GameEnums.Specialty _specialty = GameEnums.Specialty.NONE; // [필드] 특성
		public GameEnums.Specialty Specialty
		{
			get
			{
				// Parses specialty_s on first access and caches the result. Enum.Parse throws if
				// the string names no Specialty member. A row whose specialty really is NONE is
				// parsed again on every access, because the cache can't tell it apart from the
				// unparsed state.
				if(_specialty == GameEnums.Specialty.NONE)
				{
					_specialty = (GameEnums.Specialty)System.Enum.Parse(typeof(GameEnums.Specialty), specialty_s);
				}
				return _specialty;
			}
		}

		[SerializeField]
		protected string faction;
		/// <summary>
		/// Set only in Customize, and stays at the enum's default value until Customize runs.
		/// </summary>
		public GameEnums.Faction Faction { get; protected set; } // [필드] 진영
		/// <summary>
		/// Both text lookups map the parsed Faction to a text ID through GameEnums.FactionText and
		/// resolve it, so they give meaningful text only after Customize.
		/// </summary>
		public string FactionName { get { return GameData.GetTextResolve(GameEnums.FactionText.ToNameTextID(Faction)); } }
		public string FactionDesc { get { return GameData.GetTextResolve(GameEnums.FactionText.ToDescTextID(Faction)); } }

		[SerializeField]
		private string region;
		GameEnums.Region _region = GameEnums.Region.NULL_VAL;
		public GameEnums.Region Region
		{
			get
			{
				// Same lazy parse as Specialty, with NULL_VAL as the unparsed marker; region_s
				// must already have been filled by SetupSecurity.
				if(_region == GameEnums.Region.NULL_VAL)
					_region = (GameEnums.Region)System.Enum.Parse(typeof(GameEnums.Region), region_s);

				return _region;
			}
		} // [필드] 출신

		/// <summary>
		/// Raw tag IDs from the data; Customize turns them into the Hashtags list of resolved rows.
		/// </summary>
		[SerializeField]
		private List<string> hashtags = new List<string>(); // [필드] 태그

		[SerializeField]
		private string aiTypeID; // AI 패턴
		[SerializeField]
		private string aiSkillTypeID; // AI 사용 스킬 패턴
		[SerializeField]
		private List<string> skillSelectTypeIDs; // [필드] 스킬 선정 방식

		[SerializeField]
		private string monType; // 몬스터 타입
		GameEnums.MonType _monType = GameEnums.MonType.NULL_VAL;
		public GameEnums.MonType MonType
		{
			get
			{
				// Same lazy parse pattern, reading monType_s and using NULL_VAL as the unparsed
				// marker.
				if(_monType == GameEnums.MonType.NULL_VAL)
					_monType = (GameEnums.MonType)System.Enum.Parse(typeof(GameEnums.MonType), monType_s);

				return _monType;
			}
		} // 남, 여, 크리쳐

		[SerializeField]
		private List<string> synergyIDs; // [필드] 시너지

		[SerializeField]
		private List<string> activeSkillIDs;
		/// <summary>
		/// Returns at most count hashtags from the front of the list built by Customize. With 5
		/// tags, count 3 gives the first 3 and count 10 gives all 5; an empty list gives a new
		/// empty list. A negative count on a non-empty list makes GetRange throw.
		/// </summary>
		public List<Hashtag> GetHashtags(int count)
		{
			return Hashtags.Any() ? Hashtags.GetRange(0, Math.Min(Hashtags.Count, count)) : new List<Hashtag>();
		}
		public IEnumerable<PassiveEffect> HashtagEffects
		{
			get
			{
				// Yields one PassiveEffect per resolved hashtag, in hashtag order, and is
				// evaluated lazily each time it is enumerated.
				return Hashtags.Select(dHashtag => dHashtag.Effect);
			}
		}

		/// <summary>
		/// Reads the raw serialized list, not an obscured copy.
		/// </summary>
		public bool ActiveSkillAvail { get { return activeSkillIDs.Any(); } }
		public int ActiveSkillCount { get { return activeSkillIDs.Count; } }
		public string GetActiveSkillID(int skillIdx)
		{
			// An index is accepted only when it is below Count. With two IDs, index 1 returns the
			// second ID and index 2 returns string.Empty. skillIdx must not be negative.
			if(ActiveSkillAvail && activeSkillIDs.Count >= skillIdx + 1)
			{
				return activeSkillIDs[skillIdx];
			}
			return string.Empty;
		}
		/// <summary>
		/// Obscured copies filled by SetupSecurity; the enum getters above parse these rather than
		/// the serialized strings.
		/// </summary>
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredString specialty_s;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredString faction_s;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredString region_s;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredString aiTypeID_s;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredString aiSkillTypeID_s;
		[NonSerialized] public List<CodeStage.AntiCheat.ObscuredTypes.ObscuredString> skillSelectTypeIDs_s;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredString monType_s;
		public List<CodeStage.AntiCheat.ObscuredTypes.ObscuredString> synergyIDs_s;
		[NonSerialized] public List<CodeStage.AntiCheat.ObscuredTypes.ObscuredString> activeSkillIDs_s;

		[SerializeField]
		private List<string> passiveSkillIDs;
		public List<CodeStage.AntiCheat.ObscuredTypes.ObscuredString> passiveSkillIDs_s;

		[SerializeField]
		private string upperPassiveSkillID;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredString upperPassiveSkillID_s;

		/// <summary>
		/// Resolved Hashtag rows in the same order as hashtags; null until Customize runs.
		/// </summary>
		private List<Hashtag> Hashtags;

		[SerializeField]
		private float ad;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ad_s;

		[SerializeField]
		private float ad_up;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ad_up_s;

		[SerializeField]
		private float ad_dod;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ad_dod_s;

		[SerializeField]
		private float ad_dod_up;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ad_dod_up_s;

		[SerializeField]
		private float hp;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat hp_s;

		[SerializeField]
		private float hp_up;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat hp_up_s;

		[SerializeField]
		private float ap;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ap_s;

		[SerializeField]
		private float ap_up;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ap_up_s;

		[SerializeField]
		private float ap_dod;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ap_dod_s;

		[SerializeField]
		private float ap_dod_up;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ap_dod_up_s;

		[SerializeField]
		private float ad_def;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ad_def_s;

		[SerializeField]
		private float ap_def;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ap_def_s;

		[SerializeField]
		private float ad_def_up;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ad_def_up_s;

		[SerializeField]
		private float ap_def_up;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ap_def_up_s;

		[SerializeField]
		private float hp_restore;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat hp_restore_s;

		[SerializeField]
		private float criRate;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat criRate_s;

		[SerializeField]
		private float criDmg;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat criDmg_s;

		[SerializeField]
		private float speed;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat speed_s;

		[SerializeField]
		private float atkDelay;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat atkDelay_s;

		[SerializeField]
		private float revDelay;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat revDelay_s;

		[SerializeField]
		private float atkRange;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat atkRange_s;

		[SerializeField]
		private float ad_rate;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ad_rate_s;

		[SerializeField]
		private float ap_rate;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ap_rate_s;

		[SerializeField]
		private float ad_hit;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ad_hit_s;

		[SerializeField]
		private float ap_hit;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ap_hit_s;

		[SerializeField]
		private float ad_hit_up;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ad_hit_up_s;

		[SerializeField]
		private float ap_hit_up;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat ap_hit_up_s;

		[SerializeField]
		private float tokenADRate;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat tokenADRate_s;

		[SerializeField]
		private float tokenAPRate;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat tokenAPRate_s;

		[SerializeField]
		private float tokenHPRate;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat tokenHPRate_s;

		// 스킬 파라미터
		[SerializeField]
		private List<float> skillDelays;
		[NonSerialized] public List<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> skillDelays_s;
		[SerializeField]
		private float skillCooltime;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat skillCooltime_s;
		[SerializeField]
		private float skillAggroRange;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat skillAggroRange_s;
		[SerializeField]
		private float normal_atkRate;
		[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat normal_atkRate_s;

		/// <summary>
		/// Copies each serialized value into its obscured field through implicit conversions. Each
		/// list field becomes a new list, so later changes to the source lists don't reach the
		/// copies. skillSelectTypeIDs, synergyIDs, passiveSkillIDs and skillDelays must be non-null
		/// here, since Select on null throws.
		/// </summary>
		public override void SetupSecurity()
		{
			base.SetupSecurity();

			specialty_s = specialty;
			faction_s = faction;
			region_s = region;

			aiTypeID_s = aiTypeID;
			aiSkillTypeID_s = aiSkillTypeID;
			skillSelectTypeIDs_s = skillSelectTypeIDs.Select(id => new CodeStage.AntiCheat.ObscuredTypes.ObscuredString(id)).ToList();
			monType_s = monType;
			synergyIDs_s = synergyIDs.Select(synergyID => new CodeStage.AntiCheat.ObscuredTypes.ObscuredString(synergyID)).ToList();

			ad_s = ad;
			ad_up_s = ad_up;
			ad_dod_s = ad_dod;
			ad_dod_up_s = ad_dod_up;
			hp_s = hp;
			hp_up_s = hp_up;
			ap_s = ap;
			ap_up_s = ap_up;
			ap_dod_s = ap_dod;
			ap_dod_up_s = ap_dod_up;
			ad_def_s = ad_def;
			ap_def_s = ap_def;
			ad_def_up_s = ad_def_up;
			ap_def_up_s = ap_def_up;
			hp_restore_s = hp_restore;
			criRate_s = criRate;
			criDmg_s = criDmg;
			speed_s = speed;
			atkDelay_s = atkDelay;
			revDelay_s = revDelay;
			atkRange_s = atkRange;
			ad_rate_s = ad_rate;
			ap_rate_s = ap_rate;
			ad_hit_s = ad_hit;
			ap_hit_s = ap_hit;
			ad_hit_up_s = ad_hit_up;
			ap_hit_up_s = ap_hit_up;
			tokenADRate_s = tokenADRate;
			tokenAPRate_s = tokenAPRate;
			tokenHPRate_s = tokenHPRate;
			passiveSkillIDs_s = passiveSkillIDs.Select(skillID => new CodeStage.AntiCheat.ObscuredTypes.ObscuredString(skillID)).ToList();
			upperPassiveSkillID_s = upperPassiveSkillID;

			skillDelays_s = skillDelays.Select(skillDelay => new CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat(skillDelay)).ToList();
			skillCooltime_s = skillCooltime;
			skillAggroRange_s = skillAggroRange;
			normal_atkRate_s = normal_atkRate;
		}

		// 초기화 이후 실행되는 가변 데이터 처리 루틴
		public override void Customize(IGameData gameData)
		{
			base.Customize(gameData);

			GameEnums.Faction faction;
			// An unknown, empty or null faction string yields NULL_VAL instead of throwing, unlike
			// the Parse-based getters above.
			if(System.Enum.TryParse(this.faction, out faction))
				Faction = faction;
			else
				Faction = GameEnums.Faction.NULL_VAL;

			// Rebuilt from scratch on each call. Each tag ID is looked up in gameData in source
			// order, and whatever Get returns is added as is.
			Hashtags = new List<Hashtag>();
			foreach(string hashtag in hashtags)
			{
				Hashtags.Add(gameData.Get<Hashtag>(hashtag));
			}
		}
		private UnitActiveSkill _defaultActiveSkill;
		public UnitActiveSkill GetDefaultActiveSkill()
		{
			// Looks for the first UnitActiveSkill row whose groupID_s matches the first active
			// skill ID and caches it; First throws if no row matches. Units without active skills
			// get the row stored under "A_NULL" instead, and that row is looked up again on each
			// call rather than cached.
			if(ActiveSkillAvail)
			{
				if(_defaultActiveSkill == null)
				{
					_defaultActiveSkill = GameData.GetTable<UnitActiveSkill>().GetRows()
						.First(gdUnitActiveSkill => gdUnitActiveSkill.groupID_s == activeSkillIDs.First());
				}

				return _defaultActiveSkill;
			}

			return GameData.Get<UnitActiveSkill>("A_NULL");
		}
	}
}
