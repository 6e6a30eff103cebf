/*
 * Describes one unit and links it to its related rows. Customize resolves the UnitStat, UnitPrefab
 * and optional UnitFamily, copies the attack and skill delays, and reads the hashtag count for the
 * unit's rarity. It also builds the text ids, finds the unit's ascend recipe and collects the
 * UnitFilters it matches. Most stat, skill and AI members forward to UnitStat and the prefab ones
 * to UnitPrefab, so they need Customize to have run. SetupSecurity copies family, rarity, yIndex
 * and ownable into obscured fields.
 */
namespace GameData.JsonObject
{
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using CodeStage.AntiCheat.ObscuredTypes;
	using FF.Types;
	using UnityEngine;
	
	
	[Serializable]
    public class Unit : BaseWithStringID
    {
		
		/// <summary>
		/// unitStatID, family and prefabPath are the keys Customize uses to look up the UnitStat,
		/// UnitFamily and UnitPrefab rows.
		/// </summary>
		[SerializeField]
        private string unitStatID;
		[NonSerialized]
        protected UnitStat _unitStat;
		[SerializeField]
        private System.String family;
		[NonSerialized]
        protected UnitFamily _family;
		[SerializeField]
        public System.Boolean ownable;
		[SerializeField]
        private System.Int32 rarity;
		/// <summary>
		/// Set in Customize from the HashtagCount row for this rarity, then passed to UnitStat on
		/// the first read of Hashtags.
		/// </summary>
		private int _hashtagCount;
		private List<Hashtag> _hashtags;
		[SerializeField]
        private System.String actionValueID;
		[SerializeField]
        private System.Int32 yIndex;
		public System.String prefabPath;
		[NonSerialized]
        protected UnitPrefab _unitPrefab;
		public System.String thumbnailPrefabPath;
		public System.Boolean appearMotion;
		public List<System.String> appearEffects;
		
		[NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredString family_s;
		[NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt rarity_s;
		[NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt yIndex_s;
		[NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredBool ownable_s;
		/// <summary>
		/// atkDelay_s and skillDelays_s are filled in Customize from UnitStat. skillDelays_s is a
		/// new list, so adding or removing entries leaves UnitStat's list unchanged.
		/// </summary>
		[NonSerialized]
        public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat atkDelay_s;
		
		[NonSerialized]
		public List<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> skillDelays_s;
		
		private List<CodeStage.AntiCheat.ObscuredTypes.ObscuredString> _passiveSkillIDs_s;
		/// <summary>
		/// Set in Customize to the first UnitAscend whose baseUnitID equals this id; otherwise it
		/// stays null.
		/// </summary>
		private UnitAscend _dAscendRecipe = null;
		/// <summary>
		/// Holds every UnitFilter that MatchFilter accepted during Customize; it is null until
		/// then.
		/// </summary>
		private List<UnitFilter> _dUnitFiltersMatching = null;
		
		public UnitStat UnitStat { get { return _unitStat; } }
		public UnitFamily Family { get { return _family; } }

		public string PrefabGroup { get { return UnitPrefab.prefabGroup; } }
		public string ViewID { get { return UnitPrefab.viewID; } }

		public GameEnums.UnitLogicGroup LogicGroup { get { return ((UnitPrefab)UnitPrefab).LogicGroup; } }
		public string LogicGroupString { get { return UnitPrefab.logicGroup; } }

		/// <summary>
		/// The setter changes only rarity. The hashtag count and any hashtag or passive list
		/// already built keep values based on the earlier rarity.
		/// </summary>
		public System.Int32 Rarity { get { return rarity; } set { rarity = value; } }
		public GameEnums.GradeName GradeName { get { return GameEnums.GradeConvert.UnitRarityToName(rarity); }  }
		public GameEnums.GradeName NextGradeName { get { return GameEnums.GradeConvert.UnitRarityToName(rarity + 1); } }
		public GameEnums.Specialty Specialty { get { return UnitStat.Specialty; } }
        public GameEnums.Faction Faction { get { return UnitStat.Faction; } }
        public string FactionName { get { return UnitStat.FactionName; } }
		public string FactionDesc { get { return UnitStat.FactionDesc; } }
        public GameEnums.Region Region { get { return UnitStat.Region; } }
        public GameEnums.MonType MonType { get { return UnitStat.MonType; } }

		public bool IsMonTypeBossOrElite() { return (MonType == GameEnums.MonType.M_BOSS || MonType == GameEnums.MonType.M_ELITE);}

		public List<Hashtag> Hashtags { get { return GetHashtags(); } }
		public IEnumerable<PassiveEffect> HashtagEffects { get { return UnitStat.HashtagEffects; } }
		private List<Hashtag> GetHashtags()
        {
            // Built once on the first read, then reused.
            if (_hashtags == null) _hashtags = UnitStat.GetHashtags(_hashtagCount);
            return _hashtags;
        }
		
		/// <summary>
		/// Compares the obscured family_s, so the result depends on SetupSecurity having run.
		/// </summary>
		public bool IsBigForWorldView => family_s == "ORGEL" || family_s == "CLING";
		
		public override void SetupSecurity()
        {
            base.SetupSecurity();
			
            // These copies are taken once, so later changes to the raw fields, for example through
            // Rarity, are not reflected.
            family_s = family;
            rarity_s = rarity;
            yIndex_s = yIndex;
			ownable_s = ownable;
        }
		
		/// <summary>
		/// 유닛의 강화 재료의 등급+특성으로 지정할 문자를 반환합니다. ex) B_MAGIC
		/// </summary>
		public string GradeFaction {
            get{
            	// Grade names at or above B_NORMAL in enum order get an underscore and
            	// UnitStat.faction_s appended; lower grades return the grade name alone.
            	if (GradeName >= GameEnums.GradeName.B_NORMAL) 
            	{   	
            		return $"{GradeName}_{UnitStat.faction_s}";
            	}
            	else
            	{
            		return $"{GradeName}";
            	}
            }
        }
		
		/// <summary>
		/// 유닛의 강화 재료의 등급+특성으로 지정할 문자를 반환합니다. ex) B_MAGIC
		/// </summary>
		public string GradeFactionUppercase => GradeFaction.ToUpperInvariant();
		
		/// <summary>
		/// These use the raw family field: for family F the keys are FAMN_F and SYNOPSIS_F.
		/// </summary>
		public string FamilyNameTextID { get { return "FAMN_" + family; } }
		public string FamilyName { get { return GameData.GetTextResolve(FamilyNameTextID); } }

		/// <summary>
		/// SkinNameTextID and DescTextID are assigned only in Customize.
		/// </summary>
		public string SkinNameTextID { get; protected set; }
		public string SkinName => GameData.GetTextResolve(SkinNameTextID);
		
		public string DescTextID { get; protected set; }
		public string DescText => GameData.GetTextResolve(DescTextID);
		
		public string SynopsisFullTextID { get { return "SYNOPSIS_" + family; } }
		public string SynopsisFull { get { return GameData.GetTextResolve(SynopsisFullTextID); } }

		public UnitPrefab UnitPrefab { get { return _unitPrefab; } }
		public bool IsMonsterTypeAnim()
        {
            return prefabPath != null && prefabPath.Contains("MONANIM");
        }
		
		public string GetIconThumbnailImagePath()
        {
			const string prefix = "UnitThumbnails/";
			// 올바른 prefabpath가 아니라면 에러.
			if (string.IsNullOrEmpty(thumbnailPrefabPath) || !thumbnailPrefabPath.StartsWith(prefix))
                throw new FFException("Unit.thumbnailPrefabPath must start with UnitThumbnails/");
			
            // For UnitThumbnails/A/B, A/B is returned.
            var path = thumbnailPrefabPath.Substring(prefix.Length);
			return path ?? "";
        }
		
		public string TextID { get { return UnitPrefab.textID; } }
		
		public bool ActiveSkillAvail => UnitStat.ActiveSkillAvail;
		
		public int ActiveSkillCount => UnitStat.ActiveSkillCount;
		
		/// <summary>
		/// Below rarity 9 the obscured id is returned whole. From 9 up its last character is
		/// dropped, so ABC1 gives ABC, and an empty id throws.
		/// </summary>
		public string GetUpperPassiveCommonIDPrefix()
		{
			if (rarity_s < 9) return id_s; //B~SG 에서는 prefix가 없음
			return id_s.Substring(0, id_s.Length - 1); //마지막 1개의 캐릭터 타입으로 나누어진 ID에서는 뒤에서 1글자 없앰
		}
		
		/// <summary>
		/// These stat members read UnitStat on every access and throw until Customize has resolved
		/// it.
		/// </summary>
		public ObscuredFloat ad_s => this.UnitStat.ad_s;
		public ObscuredFloat ad_up_s => this.UnitStat.ad_up_s;
		public ObscuredFloat ad_dod_s => this.UnitStat.ad_dod_s;
		public ObscuredFloat ad_dod_up_s => this.UnitStat.ad_dod_up_s;
		
		public ObscuredFloat hp_s => this.UnitStat.hp_s;
		public ObscuredFloat hp_up_s => this.UnitStat.hp_up_s;
		
		public ObscuredFloat ap_s => this.UnitStat.ap_s;
		public ObscuredFloat ap_up_s => this.UnitStat.ap_up_s;
		public ObscuredFloat ap_dod_s => this.UnitStat.ap_dod_s;
		public ObscuredFloat ap_dod_up_s => this.UnitStat.ap_dod_up_s;
		
		public ObscuredFloat ad_def_s => this.UnitStat.ad_def_s;
		public ObscuredFloat ap_def_s => this.UnitStat.ap_def_s;
		
		public ObscuredFloat ad_def_up_s => this.UnitStat.ad_def_up_s;
		public ObscuredFloat ap_def_up_s => this.UnitStat.ap_def_up_s;
		
		public ObscuredFloat hp_restore_s => this.UnitStat.hp_restore_s;
		
		public ObscuredFloat criRate_s => this.UnitStat.criRate_s;
		public ObscuredFloat criDmg_s => this.UnitStat.criDmg_s;
		public ObscuredFloat speed_s => this.UnitStat.speed_s;
		public ObscuredFloat revDelay_s => this.UnitStat.revDelay_s;
		public ObscuredFloat atkRange_s => this.UnitStat.atkRange_s;
		
		public ObscuredFloat ad_rate_s => this.UnitStat.ad_rate_s;
		public ObscuredFloat ap_rate_s => this.UnitStat.ap_rate_s;
	
		public ObscuredFloat ad_hit_s => this.UnitStat.ad_hit_s;
		public ObscuredFloat ap_hit_s => this.UnitStat.ap_hit_s;
		public ObscuredFloat ad_hit_up_s => this.UnitStat.ad_hit_up_s;
		public ObscuredFloat ap_hit_up_s => this.UnitStat.ap_hit_up_s;
		
		public ObscuredFloat tokenADRate_s => this.UnitStat.tokenADRate_s;
		public ObscuredFloat tokenAPRate_s => this.UnitStat.tokenAPRate_s;
		public ObscuredFloat tokenHPRate_s => this.UnitStat.tokenHPRate_s;
		
		public ObscuredFloat skillCooltime_s => this.UnitStat.skillCooltime_s;
		public ObscuredFloat skillAggroRange_s => this.UnitStat.skillAggroRange_s;
		
		public ObscuredString specialty_s => this.UnitStat.specialty_s;
		
		public ObscuredString faction_s => this.UnitStat.faction_s;
		
		public ObscuredString region_s => this.UnitStat.region_s;

		public string GetActiveSkillIDForOwnableUnit() { return GetActiveSkillID(0);}
		public string GetActiveSkillID(int skillIdx) { return UnitStat.GetActiveSkillID(skillIdx); }
		public List<ObscuredString> passiveSkillIDs_s {
			get {
				// Computed on the first read and cached. An empty UnitStat list is reused as is.
				// Otherwise the PassiveSkillV3Count row whose rarity_s equals rarity sets a cap:
				// with no such row the result is empty, and exactly maxNo_s ids share UnitStat's
				// list. Any other count copies the first min(maxNo_s, Count) ids, so five ids with
				// a cap of 3 keep three and two ids keep both.
				if (_passiveSkillIDs_s == null) {
					var dPsvs = this.UnitStat.passiveSkillIDs_s;
					if (!dPsvs.Any())
					{
						_passiveSkillIDs_s = dPsvs;
					}
					else
					{
						var dPsvMax = this.GameData.GetTable<PassiveSkillV3Count>().GetRows().FirstOrDefault (row => row.rarity_s == rarity);
						if (dPsvMax == null)
							_passiveSkillIDs_s = new List<ObscuredString>();
						else if (dPsvs.Count == dPsvMax.maxNo_s)
							_passiveSkillIDs_s = dPsvs;
						else
							_passiveSkillIDs_s = dPsvs.GetRange (0, Math.Min (dPsvMax.maxNo_s, dPsvs.Count));
					}
				}
				
				return _passiveSkillIDs_s;
			}
		}
		
		public ObscuredString upperPassiveSkillID_s => this.UnitStat.upperPassiveSkillID_s;
		
		public List<ObscuredString> synergyIDs_s => this.UnitStat.synergyIDs_s;
		
		public ObscuredString aiTypeID_s => this.UnitStat.aiTypeID_s;
		
		public ObscuredString aiSkillTypeID_s => this.UnitStat.aiSkillTypeID_s;
		
		public List<ObscuredString> skillSelectTypeIDs_s => this.UnitStat.skillSelectTypeIDs_s;	
	
		public ObscuredString monType_s => this.UnitStat.monType_s;
		
		public ObscuredFloat normal_atkRate_s => this.UnitStat.normal_atkRate_s;
		
		public GameEnums.UnitMoveType moveType => this.UnitPrefab.MoveType;

        public ObscuredString GetPassiveSkillV3GroupID(int skillNo)
        {
			// skillNo is 1-based: a number past the end returns null, and 0 or below throws.
			if (skillNo > passiveSkillIDs_s.Count) return null;
			return passiveSkillIDs_s[skillNo - 1];
        }
		public int GetPassiveSkillV3Count()
        {
            return passiveSkillIDs_s.Count;
        }

		/// <summary>
		/// Both reflect what Customize found; IsAscendMaterial throws if it is read before
		/// Customize.
		/// </summary>
		public bool IsAscendBase => _dAscendRecipe != null;
		public UnitAscend AscendRecipe => _dAscendRecipe;
		public bool IsAscendMaterial => _dUnitFiltersMatching.Any();

		public override void Customize(IGameData gameData)
        {
			base.Customize(gameData);
			
			// prefabPath also serves as the key of the UnitPrefab row.
			_unitStat = gameData.Get<UnitStat>(unitStatID);
			_unitPrefab = gameData.Get<UnitPrefab>(prefabPath);
			// Without a family, Family stays null, and any filter with CondFamily set rejects this
			// unit.
			if (!string.IsNullOrEmpty(family))
            {
				_family = gameData.Get<UnitFamily>(family);
            }
            atkDelay_s = UnitStat.atkDelay_s;
            skillDelays_s = new List<ObscuredFloat>(UnitStat.skillDelays_s);
            // The HashtagCount row is looked up by rarity, and its obscured count is cast to int.
            _hashtagCount = (int)gameData.Get<HashtagCount>(rarity).count_s;
			
			// A MonType other than NONE and NULL_VAL takes both text ids from the prefab textID.
			// Otherwise an ownable unit uses viewID for the skin name and family for the
			// description, so viewID ab gives UNTN_AB. All other units get NOT_DEFINED.
			bool isNotPlayableUnit = UnitStat.MonType != GameEnums.MonType.NONE && UnitStat.MonType != GameEnums.MonType.NULL_VAL;
			if (isNotPlayableUnit) SkinNameTextID = "UNTN_" + TextID.ToUpper();
			else if (ownable) SkinNameTextID = "UNTN_" + ViewID.ToUpper();
			else SkinNameTextID = "NOT_DEFINED";

			if (isNotPlayableUnit) DescTextID = "UNTD_" + TextID.ToUpper();
			else if (ownable) DescTextID = "UNTD_" + family.ToUpper();
			else DescTextID = "NOT_DEFINED";
			
			// Only the first matching recipe is kept, and the loop stops there.
			foreach (var d in gameData.GetList<UnitAscend>())
			{
				if (d.baseUnitID == id)
				{
					_dAscendRecipe = d;
					break;
				}
			}
			
			// Filters are matched after Family and UnitStat are set, because MatchFilter reads
			// both.
			_dUnitFiltersMatching = new List<UnitFilter>();
			foreach (var d in gameData.GetList<UnitFilter>())
			{
				if (this.MatchFilter(d))
					_dUnitFiltersMatching.Add(d);
			}
        }
		
		/// <summary>
		/// A filter condition counts only when it is set: a non-null unit or family, a region other
		/// than NULL_VAL, or a rarity other than -1. Any set condition that differs rejects the
		/// unit, so a filter with only CondRarity 5 accepts every rarity-5 unit. Unit and family
		/// are compared by reference.
		/// </summary>
		public bool MatchFilter(UnitFilter dUnitFilter)
		{
			if (dUnitFilter.CondUnit != null && dUnitFilter.CondUnit != this)
				return false;
			
			if (dUnitFilter.CondFamily != null && dUnitFilter.CondFamily != this.Family)
				return false;
			
			if ((dUnitFilter.CondRegion != GameEnums.Region.NULL_VAL) && (dUnitFilter.CondRegion != this.Region))
				return false;
			
			if ((dUnitFilter.CondRarity != -1) && (dUnitFilter.CondRarity != this.rarity))
				return false;
			
			return true;
		}

		public UnitActiveSkill GetDefaultActiveSkill()
        {
            return this.UnitStat.GetDefaultActiveSkill();
        }
	}
}
