/*
 * Data rows loaded from JSON tables, used for embassy region skills, event boards, field areas,
 * zones and stages, gacha menus and runs, gear, hashtags, hero levels and in-app products. Each
 * row type exposes its lookup key through GetTableKey or its string id. Rows that reference other
 * rows resolve them in Customize through the shared IGameData, turning id strings into objects,
 * parsed enums or derived lists. Some types also group rows into sub-lists in
 * StaticSetupTableCache, or copy raw fields into obscured copies in SetupSecurity. Values that
 * Customize or SetupSecurity derive read as null or default until that method has run.
 */
namespace GameData.JsonObject
{
	using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using GameData;

/// <summary>
/// One bonus-effect row of an embassy region skill, identified by region, skill and index.
/// </summary>
[Serializable]
public class EmbassyRegionSkillBonusEffect : BaseGenWithStringID<EmbassyRegionSkillBonusEffect>
{
	public string region;
	public string skill;
	public int index;
	public int level;
	public string effectID;

	public PassiveEffect Effect;

	public override void Customize(IGameData gameData)
	{
		base.Customize(gameData);
		
		// Resolves effectID into the PassiveEffect object, so later readers use Effect and not the
		// raw id.
		Effect = gameData.GetPE(this.effectID);
	}

	/// <summary>
	/// Groups every row under its raw region string, so that the table's sub-list for one region
	/// holds all of that region's bonus rows in table order.
	/// </summary>
	public override void StaticSetupTableCache(DataTable<EmbassyRegionSkillBonusEffect> dt)
	{
		foreach (var e in dt.GetRows())
		{
			var sub = dt.GetSubList(e.region);
			sub.Add(e);
		}
	}

	/// <summary>
	/// Both text ids join the three key fields with underscores; region "R1", skill "S" and index 2
	/// give "BEI_R1_S_2" and "BEN_R1_S_2".
	/// </summary>
	public string IconID => $"BEI_{region}_{skill}_{index}";
	public string NameTextID => $"BEN_{region}_{skill}_{index}";

}


[Serializable]
public class EmbassyRegionSkillEffect : BaseGenWithStringID<EmbassyRegionSkillEffect>
{
	public string region;
	public string skill;

	public GameEnums.Region Region { get; protected set; }
	[NonSerialized] GameEnums.EmbassySkill _skill;
	public GameEnums.EmbassySkill Skill => this._skill;

	public int index;
	public int level;
	public string effectID;

	public PassiveEffect Effect;

	public override void Customize(IGameData gameData)
	{
		base.Customize(gameData);
		// Enum.Parse throws for a name that is not in the enum, so every region and skill string
		// in this table must match an enum member exactly.
		this.Region = (GameEnums.Region) Enum.Parse(typeof(GameEnums.Region), this.region);
		this._skill = (GameEnums.EmbassySkill) Enum.Parse(typeof(GameEnums.EmbassySkill), this.skill);
		
		Effect = gameData.GetPE(this.effectID);
	}

	public override void StaticSetupTableCache(DataTable<EmbassyRegionSkillEffect> dt)
	{
		foreach (var e in dt.GetRows())
		{
			var sub = dt.GetSubList(e.region);
			sub.Add(e);
		}
	}
}


[Serializable]
public class EmbassyRegionSkillLevel : Base
{
	public int level;
	public int coin;
	public int unlockRegLv;

	/// <summary>
	/// Rows are keyed by level, so each level may appear only once in this table.
	/// </summary>
	public override object GetTableKey()
	{
		return level;
	}
}



[Serializable]
public class EmbassyUnitLevelBonus : Base
{
	public string region;
}



[Serializable]
public class EmbassyUnitRegionPoint : Base
{
	public int rarity;
	public int point;

	/// <summary>
	/// Rows are keyed by rarity, one point value per rarity.
	/// </summary>
	public override object GetTableKey()
	{
		return rarity;
	}
}



[Serializable]
public class EventBoard : Base
{
	public string eventType;
	public string eventID;
	public string posterPrefab;
	public string popupPrefab;
	public string unlockID;
	public int closeType;
	public int closeValue;

	[SerializeField] List<FF.Types.Valu.ValuObj> rewValus;




	/// <summary>
	/// True only when unlockID holds text; both null and "" count as no unlock.
	/// </summary>
	public bool HasUnlockID => !string.IsNullOrEmpty(unlockID);

	public List<FF.Types.Valu.ValuObj> RewValus => this.rewValus;

	/// <summary>
	/// Keyed by eventID rather than by a separate row id, so each event id must be unique.
	/// </summary>
	public override object GetTableKey()
	{
		return this.eventID;
	}
}



[Serializable]
public class Exchange : BaseWithStringID
{
	public FF.Types.Valu.ValuObj costValu;

	public List<FF.Types.Valu.ValuObj> arrResValus;

	
}


[Serializable]
public class ExitOnlyStage : Base
{
	public int area;
	public int wave;
	public int zone;
}



[Serializable]
public class FieldArea : Base
{
	public int area;

	[SerializeField] string region;
	public GameEnums.Region Region { get; protected set; }

	
	/// <summary>
	/// Name texts are looked up by the area number; area 3 resolves "AREA_NAME_3" and
	/// "AREA_SUB_NAME_3".
	/// </summary>
	public string NameText => GameData.GetTextResolve($"AREA_NAME_{area}");
	public string SubNameText => GameData.GetTextResolve($"AREA_SUB_NAME_{area}");
	
	int _zoneCount;
	public int ZoneCount => this._zoneCount;
	public override object GetTableKey()
	{
		return area;
	}

	public override void Customize(IGameData gameData)
	{
		base.Customize(gameData);
		List<FieldZoneV2> zones = gameData.GetList<FieldZoneV2>();
		// Counts the FieldZoneV2 rows whose AreaNo equals this area, so that table must already be
		// loaded when this runs; the count is fixed at this point.
		this._zoneCount = zones.Count(z => z.AreaNo == this.area);
		GameEnums.Region region;
		// TryParse does not throw: a missing or unknown region string leaves Region as NONE.
		if (Enum.TryParse(this.region, out region))
			this.Region = region;
		else
			this.Region = GameEnums.Region.NONE;
	}
}



[Serializable]
public class MonIDAndCount
{
	public string id;
	public int cnt;
}

public static class ListMonIDAndCount
{
	/// <summary>
	/// Expands each entry into cnt copies of its id, in list order; [{A,2},{B,1}] gives [A,A,B],
	/// and a cnt of zero or less adds nothing.
	/// </summary>
	public static List<string> ToUnitIDs(this List<MonIDAndCount> monList)
	{
		List<string> candis = new List<string>();
		foreach (MonIDAndCount m in monList)
		{
			for (int i = 0; i < m.cnt; ++i)
				candis.Add(m.id);
		}
		return candis;
	}
}
	

[Serializable]
public class FieldStage : BaseGen<FieldStage>
{
	public string stageRowID;
	public int zone;
	public int stage;
	public List<string> arrBackgrounds;

	[SerializeField] string boss;

	Unit     _bossUnit;

	[SerializeField] int      unitLevel;
	[SerializeField] int      bossLevel;
	[SerializeField] int      boss_rarity;
	[SerializeField] double   boss_atkFactor;
	[SerializeField] double   boss_hpFactor;
	[SerializeField] int      boss_gearGrade;
	[SerializeField] int      boss_gearUpgrade;

	[SerializeField] List<string> spawnCandis;

	[Serializable]
	public class StageSpawnGroup
	{
		public List<MonIDAndCount> monList;
		public int     level;
		public float   	  gap;
		public int 	rarity;
		public float atkFactor;
		public float hpFactor;
		public int gearGrade;
		public int gearUpgrade;
	}

	public List<StageSpawnGroup> spawnGroups;

	
	
	[NonSerialized] FF.Res.WaveSpawn _waveSpawnInfo;
	[NonSerialized] List<FF.Res.GroupSpawnBase.UnitInfo> _realWaveUnitInfos;
	[Obsolete]
	public int power;

	public long FieldStagePower;

	public override object GetTableKey()
	{
		return this.stageRowID;
	}


	/// <summary>
	/// A stage counts as a boss stage whenever the boss id is non-empty.
	/// </summary>
	public bool IsBoss => !string.IsNullOrEmpty(this.boss);
	/// <summary>
	/// Loads the boss Unit on first call and caches it, so later calls skip the lookup; this relies
	/// on boss naming an existing unit.
	/// </summary>
	public GameEnums.MonType GetBossType()
	{
		if (this._bossUnit == null)
			this._bossUnit = GameData.Get<Unit>(this.boss);
		return this._bossUnit.MonType;
	}

	public FF.Res.WaveSpawn WaveSpawnInfo => this._waveSpawnInfo;
	public List<FF.Res.GroupSpawnBase.UnitInfo> RealWaveUnitInfos => this._realWaveUnitInfos;

	public void UpdateFieldStagePower(long power)
	{
		FieldStagePower = power;
	}

	public override void Customize(IGameData gameData)
	{
		base.Customize(gameData);

		// Builds a single-group wave from spawnCandis at unitLevel, with neutral group values
		// (rarity -1, factors 1, gear 0) and the stage's boss settings.
		this._waveSpawnInfo = FF.Res.WaveSpawn.CreateSingleGroupWave(
				this.stage, this.spawnCandis, 
				this.unitLevel, -1, 1, 1, 0, 0, 1f,
				this.boss, this.bossLevel, this.boss_rarity, this.boss_atkFactor, this.boss_hpFactor,
				this.boss_gearGrade, this.boss_gearUpgrade
				);

		_realWaveUnitInfos = new List<FF.Res.GroupSpawnBase.UnitInfo>();



		// Builds the detailed unit list group by group, expanding each monList in the same way as
		// ToUnitIDs; an empty spawnGroups leaves the list empty.
		foreach (StageSpawnGroup spawnGroup in this.spawnGroups)
		{

			List<string> candis = new List<string>();
			foreach (MonIDAndCount m in spawnGroup.monList)
			{
				for (int i = 0; i < m.cnt; ++i)
					candis.Add(m.id);
			}

			int                   level    = spawnGroup.level;
			string                bossID   = null;
			int                   bossLv   = 0;
			int                   rarity   = -1;
			float                 atkFac   = 1;
			float                 hpFac    = 1;
			int                 gearGrade    = 0;
			int                 gearUpgrade  = 0;


			// The boss joins only the last spawn group; with three groups and a boss, groups one
			// and two get no boss (null id, rarity -1, factors 1) and group three gets bossLevel,
			// boss_rarity and the boss factors.
			if (spawnGroup == this.spawnGroups.Last() && !string.IsNullOrEmpty(this.boss))
			{
				bossID      = this.boss;
				bossLv      = this.bossLevel;
				rarity      = this.boss_rarity;
				atkFac      = (float)this.boss_atkFactor;
				hpFac       = (float)this.boss_hpFactor;
				gearGrade   = this.boss_gearGrade;
				gearUpgrade = this.boss_gearUpgrade;
			}


			this._realWaveUnitInfos.AddRange(FF.Res.WaveSpawn.CreateSingleGroupWave(
				this.stage, candis, 
				level, spawnGroup.rarity, spawnGroup.atkFactor, spawnGroup.hpFactor,
				spawnGroup.gearGrade, spawnGroup.gearUpgrade, 1f,
				bossID, bossLv, rarity, atkFac, hpFac,
				gearGrade, gearUpgrade
				).GetAllUnitInfos(false));
		}
		
	}

	/// <summary>
	/// Groups stages under their zone number, so each zone's sub-list holds its stages in table
	/// order.
	/// </summary>
	public override void StaticSetupTableCache(DataTable<FieldStage> dt)
	{
		foreach (var e in dt.GetRows())
		{
			var sub = dt.GetSubList(e.zone);
			sub.Add(e);
		}
	}
}



[Serializable]
public class FieldZoneV2 : Base
{
	[SerializeField] int area;
	FieldArea _area;

	public int order;

	public int zone;
	public int power;

	public int limitPower;
	
	[SerializeField] long clearGold;
	[SerializeField] long clearCrystal;
	[SerializeField] long clearEssence;
	[SerializeField] int  clearHeroExp;
	[SerializeField] List<FF.Types.Valu.ValuObj> clearRewValus;
	public List<FF.Types.Valu.ValuObj> ClearRewValusAll { get; protected set; }

	public int AreaNo
	{
		get { return this.area; }
	}

	public FieldArea Area => this._area;

	/// <summary>
	/// Wave is one-based while order is zero-based: order 0 is wave 1.
	/// </summary>
	public int Wave => this.order + 1;

	public override object GetTableKey()
	{
		return this.zone;
	}

	/// <summary>
	/// A limit applies only when limitPower is positive; zero or negative means no limit.
	/// </summary>
	public bool IsLimitPower => this.limitPower > 0;

	
	public int idleHeroExp;
	public string idleRewardDrop;
	[NonSerialized] protected RewardDrop _idleRewardDrop;
	public RewardDrop IdleRewardDrop => this._idleRewardDrop;

	[SerializeField] protected List<FF.Types.Valu.ValuObj> addedValuObjs;
	public List<FF.Types.Valu.ValuObj> IdleRewValusDelta => this.addedValuObjs;

	public override void Customize(IGameData gameData)
	{
		base.Customize(gameData);
		
		this._area = gameData.Get<FieldArea>(this.area);
		
		this._idleRewardDrop = gameData.Get<RewardDrop>(this.idleRewardDrop);
		
		// Currency and hero-exp rewards are added only when positive, in the fixed order gold,
		// crystal, essence, hero exp; gold 100, essence 5 and one table reward R give [gold 100,
		// essence 5, R].
		var rewValus = new List<FF.Types.Valu.ValuObj>();
		if (clearGold > 0)
			rewValus.Add(FF.Types.Valu.ValuObj.CreateValuCRN(CrnType.gold,    clearGold, false));
		if (clearCrystal > 0)
			rewValus.Add(FF.Types.Valu.ValuObj.CreateValuCRN(CrnType.crystal, clearCrystal, false));
		if (clearEssence > 0)
			rewValus.Add(FF.Types.Valu.ValuObj.CreateValuCRN(CrnType.essence, clearEssence, false));
		if (clearHeroExp > 0)
			rewValus.Add(FF.Types.Valu.ValuObj.CreateValuHXP(clearHeroExp));
		
		this.ClearRewValusAll = rewValus;

		// ClearRewValusAll holds this same list object, so the table rewards appended here after
		// the assignment also appear in it, after the built-in ones.
		rewValus.AddRange(this.clearRewValus);
	}

	public override string ToString()
	{
		// Zone 12, area 2 and order 0 print as "FieldZone_Z12_A2_O0".
		return $"FieldZone_Z{zone}_A{area}_O{order}";
	}
}



[Serializable]
public class Formula : BaseWithStringID
{
	public double val1;
	public double val2;
	public double val3;
	public double val4;
	public double val5;
}


[Serializable]
public class GCLChanceInfoValue
{
	public string id;
	public double rate;

}



[Serializable]
public class GCLChanceInfoGroup
{
	public string id;
	public double rate;

	public List<GCLChanceInfoValue> values;
}



[Serializable]
public class GachaBoxChance : BaseWithStringID
{
	public string gachaID;
	public int rarity;
	public float chance;

}



[Serializable]
public class GachaTrainType : BaseWithStringID
{
	public const string NormalTrainID = "NORMAL_TRAIN";
	public const string RegionTrainID = "REGION_TRAIN";
	public const string FreeTrainID = "FREE_TRAIN";
	public const string PickupTrainID = "PICKUP_TRAIN";

	public bool IsRegionTrain => this.id == RegionTrainID;
	public bool IsPickupTrain => this.id == PickupTrainID;

	[NonSerialized]
	protected IEnumerable<GachaMenu> _menus;
	public IEnumerable<GachaMenu> Menus => this._menus;

	public override void Customize(IGameData gameData)
	{
		base.Customize(gameData);
		// Where is deferred, so Menus filters the whole GachaMenu list again each time it is
		// enumerated, matching menus whose trainType equals this id.
		this._menus = gameData.GetList<GachaMenu>().Where(e => e.trainType == this.id);
	}
}



[Serializable]
public class GachaMenu : BaseWithStringID
{
	public string trainType;
	public string region;

	public GachaTrainType TrainType { get; protected set; }

	[SerializeField] string runOne;
	[SerializeField] string runTen;

	GachaRun _runOne;
	GachaRun _runTen;
	
	public GachaRun RunOne => this._runOne;
	public GachaRun RunTen => this._runTen;

	[NonSerialized] List<GachaRun> _runs;
	public List<GachaRun> Runs => this._runs;

	[NonSerialized] List<Unit> _epicUnitsInRunsCommon;
	public List<Unit> EpicUnitsInRunsCommon => this._epicUnitsInRunsCommon;

	/// <summary>
	/// Converts unitID to ObscuredString so that it compares with each unit's id_s; this needs
	/// Customize to have filled the list first.
	/// </summary>
	public bool ContainsEpicUnit(string unitID)
	{
		return this.EpicUnitsInRunsCommon.Any(e => e.id_s == (CodeStage.AntiCheat.ObscuredTypes.ObscuredString) unitID);
	}
	
	public override void Customize(IGameData gameData)
	{
		base.Customize(gameData);
		this.TrainType = gameData.Get<GachaTrainType>(this.trainType);
		this._runOne   = gameData.Get<GachaRun>(this.runOne);
		if (!string.IsNullOrEmpty(this.runTen))
		{
			this._runTen = gameData.Get<GachaRun>(this.runTen);
		}

		// Runs holds the single run first, then the ten run, and skips either one that did not
		// resolve.
		this._runs = new List<GachaRun>();
		if (this._runOne != null)
		{
			this.Runs.Add(this._runOne);
		}

		if (this._runTen != null)
		{
			this.Runs.Add(this._runTen);
		}

		
		// Collects the Epic units of the single run that also appear in the ten run's candidates;
		// with single [A,B,C], ten [B,C,D] and A and B Epic, the result is [B]. Without a ten run,
		// every Epic candidate of the single run counts.
		this._epicUnitsInRunsCommon = new List<Unit>();
		if (this._runOne != null)
		{
			var runTenCandi = new HashSet<string>(
				this._runTen != null
					? this._runTen.gcObj_candis 
					: new List<string>()
				);
			foreach (string candi in this._runOne.gcObj_candis)
			{
				var unit = gameData.Get<Unit>(candi);
				if (unit != null && unit.GradeName == GameEnums.GradeName.Epic)
				{
					if (this._runTen == null || runTenCandi.Contains(candi))
					{
						this.EpicUnitsInRunsCommon.Add(unit);
					}
				}
			}
		}
	}
}



[Serializable]
public class GachaRun : BaseWithStringID
{
	public string menuID;
	public int pickCount;

	[SerializeField] FF.Types.Valu.ValuObj cost1Valu;

	[SerializeField] FF.Types.Valu.ValuObj cost2Valu;

	[SerializeField] FF.Types.Valu.ValuObj extraValu;




	public FF.Types.Valu.ValuObj Cost1Valu => this.cost1Valu;

	public FF.Types.Valu.ValuObj Cost2Valu
	{
		get
		{
			// A null or invalid second cost reads as null, so callers can tell that the run has no
			// second cost.
			if (this.cost2Valu == null || !this.cost2Valu.IsValid)
				return null;
			return this.cost2Valu;
		}
	}

	public FF.Types.Valu.ValuObj ExtraValu
	{
		get
		{
			if (this.extraValu == null || !this.extraValu.IsValid)
				return null;
			return this.extraValu;
		}
	}

	/// <summary>
	/// Only costNo 1 selects the first cost; any other number, such as 0 or 3, selects the second
	/// cost.
	/// </summary>
	public FF.Types.Valu.ValuObj GetCostValu(int costNo)
	{
		if (costNo == 1)
			return this.Cost1Valu;
		else
			return this.Cost2Valu;
	}

	public List<string> gcObj_candis;

	public List<GCLChanceInfoGroup> gcObj_chanceGroups;
}
	

[Serializable]
public class Gear : BaseWithStringID
{
	public string specialty;
	public string part;

	public string nameID;
	public string iconID;
	public int grade;

	// Values of grade, as GradeConvert.GearGradeToName reads them.
	public static class EGRADE
	{
		public const int COMMON = 0;
		public const int UNCOMMON = 1;
		public const int RARE = 2;
		public const int EPIC = 4;
		public const int LEGEND = 6;
	}

	public string region;

	public List<string> effectIDs;

	public GameEnums.Specialty Specialty
	{
		get
		{
			// Parses on first read and caches the result; NONE marks the value as not yet parsed,
			// so a row whose specialty is NONE is parsed again on every read.
			if (this._specialty == GameEnums.Specialty.NONE)
			{
				this._specialty = (GameEnums.Specialty) Enum.Parse(typeof(GameEnums.Specialty), this.specialty);
			}
			return this._specialty;
		}
	}

	public GameEnums.GearPart Part
	{
		get
		{
			// Part is parsed again on every read, with no caching.
			return (GameEnums.GearPart) Enum.Parse(typeof(GameEnums.GearPart), this.part);
		}
	}

	/// <summary>
	/// Gear is of the same type when specialty, part and nameID all match; grade and region are
	/// ignored.
	/// </summary>
	public bool IsSameTypeGear(Gear other)
	{
		return this.specialty == other.specialty &&
		       this.part == other.part &&
		       this.nameID == other.nameID;
	}

	public string GetIconName()
	{
		// iconID takes precedence over nameID; specialty "S", part "P", empty iconID and nameID
		// "N" give "S_P_N".
		string iconid = string.IsNullOrEmpty(this.iconID) ? this.nameID : this.iconID;
		return
			this.specialty + '_' +
			this.part + '_' +
			iconid;
	}
	public string IconImagePath => GetIconName() ?? "";

	public GameEnums.GradeName GradeName => GameEnums.GradeConvert.GearGradeToName(this.grade);

	/// <summary>
	/// Better means same type and a strictly higher grade; equal grades or different types give
	/// false.
	/// </summary>
	public bool IsBetterGear(Gear other)
	{
		if (!this.IsSameTypeGear(other))
			return false;
		return this.grade > other.grade;
	}

	GameEnums.Specialty _specialty = GameEnums.Specialty.NONE;

	GameEnums.Region _region = GameEnums.Region.NULL_VAL;
	public GameEnums.Region Region
	{
		get
		{
			// NULL_VAL marks the value as unparsed; an empty region string leaves Region at
			// NULL_VAL instead of parsing.
			if (this._region == GameEnums.Region.NULL_VAL && !string.IsNullOrEmpty(this.region))
			{
				this._region = (GameEnums.Region) Enum.Parse(typeof(GameEnums.Region), this.region);
			}
			return this._region;
		}
	}

	
	[NonSerialized]
	protected List<PassiveEffect> _effects;
	public List<PassiveEffect> Effects => this._effects;

	public override void Customize(IGameData gameData)
	{
		base.Customize(gameData);

		// The effect list mirrors effectIDs in order, one PassiveEffect per id.
		this._effects = new List<PassiveEffect>();
		
		foreach (string s in this.effectIDs)
		{
			this.Effects.Add(gameData.GetPE(s));
		}
	}
	
	
}



[Serializable]
public class GearUpgradeStatV2 : BaseGen<GearUpgradeStatV2>, ISecureGameData
{
	[SerializeField] int upgrade;

	[SerializeField] float value;

	[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt upgrade_s;

	[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat value_s;


	public override object GetTableKey()
	{
		return upgrade;
	}

	/// <summary>
	/// Copies the serialized values into the obscured fields, which stay at their defaults until
	/// this runs.
	/// </summary>
	public void SetupSecurity()
	{
		this.upgrade_s = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt) this.upgrade;
		this.value_s = (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat) this.value;
	}
}



[Serializable]
public class GearRegionSetEffect : BaseGen<GearRegionSetEffect>, ISecureGameData
{
	public string id;

	[SerializeField] string region;

	GameEnums.Region _region = GameEnums.Region.NULL_VAL;

	[SerializeField] string specialty;

	GameEnums.Specialty _specialty = GameEnums.Specialty.NONE;

	[SerializeField] int grade;

	public List<string> effectIDs;

	[NonSerialized] protected List<PassiveEffect> _effects;
	public List<PassiveEffect> Effects => this._effects;

	[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredString region_s;

	[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredString specialty_s;

	[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt grade_s;

	public GameEnums.Region Region
	{
		get
		{
			// Region and Specialty parse the obscured copies, not the raw fields, so SetupSecurity
			// must run before either is first read.
			if (this._region == GameEnums.Region.NULL_VAL)
			{
				this._region = (GameEnums.Region) Enum.Parse(typeof(GameEnums.Region), (string) this.region_s);
			}
			return this._region;
		}
	}

	public GameEnums.Specialty Specialty
	{
		get
		{
			if (this._specialty == GameEnums.Specialty.NONE)
			{
				this._specialty = (GameEnums.Specialty) Enum.Parse(typeof(GameEnums.Specialty), (string) this.specialty_s);
			}
			return this._specialty;
		}
	}

	public override void Customize(IGameData gameData)
	{
		base.Customize(gameData);

		this._effects = new List<PassiveEffect>();
		
		foreach (string s in this.effectIDs)
		{
			this.Effects.Add(gameData.GetPE(s));
		}
	}

	public void SetupSecurity()
	{
		region_s = (CodeStage.AntiCheat.ObscuredTypes.ObscuredString) this.region;
		specialty_s = (CodeStage.AntiCheat.ObscuredTypes.ObscuredString) this.specialty;
		grade_s = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt) this.grade;
	}

	/// <summary>
	/// Groups rows under the raw region string, which is available before SetupSecurity has run.
	/// </summary>
	public override void StaticSetupTableCache(DataTable<GearRegionSetEffect> dt)
	{
		foreach (var e in dt.GetRows())
		{
			var sub = dt.GetSubList(e.region);
			sub.Add(e);
		}
	}
}



[Serializable]
public class GearUpgradePointReq : BaseWithStringID
{
	public int grade;
	public int upgrade;
	public int point;
}



[Serializable]
public class GearUpgradePointMat : BaseWithStringID
{
	public int grade;
	public int upgrade;
	public int point;
}



[Serializable]
public class GlobalSkill : BaseWithStringID
{
	public string prefabPath;
	public string iconPath;
	public float effectDelay;
	public float triggerInterval;

	public float valueA;

	public float valueB;

	public float valueC;

	public float valueD;

	public float valueE;

	public float valueF;

	/// <summary>
	/// A trigger interval of zero or below marks an entry-type skill; any positive interval does
	/// not.
	/// </summary>
	public bool IsEntryTypeSkill()
	{
		return this.triggerInterval <= 0;
	}
	
	
}



[Serializable]
public class Growth : Base
{

	public int ID;
	public string Name;
	public string Des;
}



[Serializable]
public class Hashtag : BaseWithStringID
{
	public string familyID;

	[SerializeField] List<string> effectIDs = new List<string>();
	[NonSerialized]
	protected PassiveEffect _effect;
	public PassiveEffect Effect => this._effect;

	public string NameText => GameData.GetTextResolve("UHN_" + this.id);
	string DescTextID => "UHD_" + this.id;
	/// <summary>
	/// DescText relies on Effect, so it is valid only after Customize.
	/// </summary>
	public string DescText => this.Effect.GetEffectTextFull(this.DescTextID);

	public override void Customize(IGameData gameData)
	{
		base.Customize(gameData);
		// Only the first effect id is used, so effectIDs must hold at least one entry or the list
		// indexer throws.
		this._effect = gameData.GetPE(this.effectIDs[0]);
	}
}



[Serializable]
public class HashtagCount : Base, ISecureGameData
{
	[SerializeField] int rarity;

	[SerializeField] int count;

	[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt rarity_s;

	[NonSerialized] public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt count_s;


	public override object GetTableKey()
	{
		return rarity;
	}

	/// <summary>
	/// Fills the obscured rarity and count from the serialized values.
	/// </summary>
	public void SetupSecurity()
	{
		rarity_s = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt) this.rarity;
		count_s = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt) this.count;
	}
}



[Serializable]
public class HeroLevel : Base
{
	public int level;
	public int wxp;

	public List<FF.Types.Valu.ValuObj> arrValus;

	public override object GetTableKey()
	{
		return level;
	}
}



[Serializable]
public class IdleRewardMaxStackTime : Base
{
	public int area;
	public int maxStackCount;

	public override object GetTableKey()
	{
		return this.area;
	}
}



[Serializable]
public class InApp : Base
{
	public string inAppID;

	public string productID;

	public string platform;

	public string UnityStore
	{
		get
		{
			// Maps the table's platform names to store names; any other value passes through
			// unchanged.
			switch (this.platform)
			{
				case "ios":
					return "AppleAppStore";
				case "google":
					return "GooglePlay";

				default:
					return this.platform;
			}
		}
	}


	public int cent;

	/// <summary>
	/// cent 199 gives 1.99, shown as "*$1.99".
	/// </summary>
	public string DollarForTest => $"*${this.cent / 100f}";

	/// <summary>
	/// Divides cents by 100, floors the result and never goes below 1: 199 cents gives 1, and 50
	/// cents also gives 1.
	/// </summary>
	public double ChinaYuanForTest => Math.Max(1, Math.Floor(this.cent / 100f));
	public string ChinaYuanStrForTest => $"￥{ChinaYuanForTest}";
}
	

[Serializable]
public class InAppRewardEvent : BaseWithStringID
{
	public int reqBuyCount;
	public int expireDay;

	public List<FF.Types.Valu.ValuObj> rewValus;
}

}
