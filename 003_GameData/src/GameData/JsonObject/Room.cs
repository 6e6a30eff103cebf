/*
 * Defines the room tables and the rows that hang off them. Each Customize turns stored string IDs
 * into linked objects through gameData. Room finds its optional scaled spawn and reward tables,
 * RoomAbyss its Room and RoomLevel list, and RoomAssaultClash two rooms and their effect groups.
 * RoomEclipse finds its room and custom item, RoomIncident its ranged reward and spawn tables, and
 * RoomStage builds its wave data. RoomLevel and RoomStage group their rows by roomID in
 * StaticSetupTableCache, the same key RoomAbyss passes to GetList<RoomLevel>. Linked getters stay
 * null until Customize runs.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using FF.Res;
using FF.Types;
using FF.Types.Valu;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GameData.JsonObject
{
    [Serializable]
    public class Room : BaseWithStringID
    {
        [SerializeField]
        protected string type;

        public GameEnums.RoomType RoomType { get; protected set; }

        public int timeLimitSec; // 클리어 제한 시간
        public string soundtrackID;
        public string rewSpecialty;

        [SerializeField]
        private string scaledSpawnTable;
        [NonSerialized]
        protected ScaledSpawn _scaledSpawnTable;
        public ScaledSpawn ScaledSpawnTable => _scaledSpawnTable;

        public int scaledSpawnLvDeltaMob;
        public int scaledSpawnLvDeltaBoss;

        [SerializeField]
        private string scaledRewardTable;
        [NonSerialized]
        protected ScaledReward _scaledRewardTable;
        public ScaledReward ScaledRewardTable => _scaledRewardTable;

        /// <summary>
        /// Resolved on every read from the key RMN_ plus id, so an id of R1 gives RMN_R1.
        /// </summary>
        public string NameText => GameData.GetTextResolve($"RMN_{id}");


        // # Get
        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            // TryParse turns an unknown or null type into RoomType.NONE instead of throwing the
            // way Enum.Parse would.
            RoomType = Enum.TryParse(type, out GameEnums.RoomType parsedValue) ? parsedValue : GameEnums.RoomType.NONE;

            // An empty name skips the lookup and leaves ScaledSpawnTable null, so callers must
            // check it. The reward table below works the same way.
            if (!string.IsNullOrEmpty(scaledSpawnTable))
                _scaledSpawnTable = gameData.Get<ScaledSpawn>(scaledSpawnTable);

            if (!string.IsNullOrEmpty(scaledRewardTable))
                _scaledRewardTable = gameData.Get<ScaledReward>(scaledRewardTable);
        }
    }

    [Serializable]
    public class RoomLevel : BaseGen<RoomLevel>
    {
        public string roomID; // == RoomStorySO.id (표기만)
        public int grade;
        public int level; // 잔여행수(tableKey 외의 의미) 100 행

        public int power; // 기준 Power
        public int limitPower; // LimitPower 제한 Stage (Boss Stage)

        public List<ValuObj> rewardsFixed; // 걸어놓은 고정 보상 (경환/스테이지 포션 등)
        /// <summary>
        /// Only a positive limitPower marks a power-limit stage. Zero or a negative value means no
        /// limit.
        /// </summary>
        public bool IsLimitPower => limitPower > 0; // 전투력 중단 Stage.

        /// <summary>
        /// 이 테이블은 RoomID 를 Key 로 캐싱.
        /// </summary>
        public override void StaticSetupTableCache(DataTable<RoomLevel> dt)
        {
            // Appends each row to the sublist for its roomID in GetRows order, so one room's
            // levels form one list. Rows sharing a roomID are added, not replaced.
            foreach (RoomLevel r in dt.GetRows())
                dt.GetSubList(r.roomID).Add(r);
        }
    }
    
    [Serializable]
    public class RoomAbyss : Base
    {
        public int abyssNo;
        public string roomID;
        public int levelCount;

        [NonSerialized] protected List<RoomLevel> _roomLevels;
        /// <summary>
        /// Abyss rows are looked up by abyssNo rather than by a string id.
        /// </summary>
        public override object GetTableKey()
        {
            return abyssNo;
        }

        // Get
        public Room Room { get; protected set; }
        public List<RoomLevel> RoomLevels => _roomLevels;

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            Room = gameData.Get<Room>(roomID);
            // The room's levels are fetched by roomID, the key under which RoomLevel groups its
            // rows.
            _roomLevels = gameData.GetList<RoomLevel>(roomID);
        }

        public string GetAbyssNameTextID()
        {
            // abyssNo 3 gives ABYSS_TOWER_NAME_3.
            return string.Format("ABYSS_TOWER_NAME_{0}", abyssNo);
        }
    }

    [Serializable]
    public class AbyssBuff : BaseWithStringID
    {
        public int abyssNo;
        public string specialty;
        public int buffLevel;
        public List<string> effectIDs;

        [NonSerialized] protected List<PassiveEffect> _effects;
        public List<PassiveEffect> Effects => _effects;

        public static string GetAbyssBuffID(int abyssNo, string specialty, int buffLevel)
        {
            // Joins the three parts with underscores, so (2, FIRE, 5) gives ABYSS_BUFF_2_FIRE_5.
            return string.Format("ABYSS_BUFF_{0}_{1}_{2}", abyssNo, specialty, buffLevel);
        }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            _effects = new List<PassiveEffect>();
            // Effects are resolved in effectIDs order, and effectIDs must be non-null for the
            // loop.
            foreach (string effID in effectIDs)
                Effects.Add(gameData.GetPE(effID));
        }
    }

    /// <summary>
    /// Pairs an assault room and a clash room in one region. Each side has its effect groups, with
    /// their effects flattened into one list.
    /// </summary>
    [Serializable]
    public class RoomAssaultClash : BaseWithStringID
    {
        [SerializeField] protected string region;

        [SerializeField] protected string assaultRoomID;
        [NonSerialized] protected Room _assaultRoom;

        [SerializeField] protected string clashRoomID;
        [NonSerialized] protected Room _clashRoom;

        [SerializeField] public List<string> assaultEffGroupID;
        public List<RoomEffGroup> AssaultEffGroups;
        public List<PassiveEffect> AssaultEffects;

        [SerializeField] public List<string> clashEffGroupID;
        public List<RoomEffGroup> ClashEffGroups;
        public List<PassiveEffect> ClashEffects;

        public GameEnums.Region Region { get; protected set; }
        public Room AssaultRoom => _assaultRoom;
        public Room ClashRoom => _clashRoom;

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            // An unknown or empty region becomes NULL_VAL instead of throwing.
            Region = Enum.TryParse(region, out GameEnums.Region parsedValue) ? parsedValue : GameEnums.Region.NULL_VAL;
            _assaultRoom = gameData.Get<Room>(assaultRoomID);
            _clashRoom = gameData.Get<Room>(clashRoomID);

            AssaultEffGroups = new List<RoomEffGroup>();
            AssaultEffects = new List<PassiveEffect>();
            // Each group's effectIDs are resolved here through GetPE rather than read from the
            // group's Effects, so this does not depend on RoomEffGroup.Customize having run first.
            // Two groups with 2 and 3 effect IDs give 2 AssaultEffGroups and 5 AssaultEffects,
            // with duplicates kept.
            foreach (var effGroup in assaultEffGroupID.Select(gameData.Get<RoomEffGroup>))
            {
                AssaultEffGroups.Add(effGroup);
                AssaultEffects.AddRange(effGroup.effectIDs.Select(gameData.GetPE));
            }

            // The clash lists are built fresh the same way, so running Customize again replaces
            // them rather than extending them.
            ClashEffGroups = new List<RoomEffGroup>();
            ClashEffects = new List<PassiveEffect>();
            foreach (var effGroup in clashEffGroupID.Select(gameData.Get<RoomEffGroup>))
            {
                ClashEffGroups.Add(effGroup);
                ClashEffects.AddRange(effGroup.effectIDs.Select(gameData.GetPE));
            }
        }
    }

    /// <summary>
    /// Eclipse room row keyed by its raw grade string. GradeName is the parsed form, set in
    /// Customize.
    /// </summary>
    [Serializable]
    public class RoomEclipse : Base
    {
        [SerializeField] private string grade;

        private GameEnums.GradeName _gradeName;

        [SerializeField] protected string roomID;
        protected Room _room;

        [SerializeField] protected string customItemID;
        [SerializeField] protected int customItemCount;
        protected Item _customItem;

        [SerializeField] protected int autoClearWaveCount;
        // Get

        public override object GetTableKey()
        {
            return grade;
        }

        public GameEnums.GradeName GradeName => _gradeName;
        public Room Room => _room;
        public Item CustomItem => _customItem;
        public int CustomItemCount => customItemCount;
        public ValuObj CustomItemValu { get; protected set; }
        public bool HasCustomItem => _customItem != null;
        public int AutoClearWaveCount => autoClearWaveCount;

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            // An unknown grade string falls back to NULL_VAL rather than throwing.
            if (!Enum.TryParse(grade, out _gradeName))
                _gradeName = GameEnums.GradeName.NULL_VAL;

            _room = gameData.Get<Room>(roomID);

            // With no custom item id, _customItem and CustomItemValu stay null and HasCustomItem
            // is false. Otherwise HasCustomItem follows the Item lookup, while CustomItemValu is
            // built from the id and count whatever that lookup returns.
            if (!string.IsNullOrEmpty(customItemID))
            {
                _customItem = gameData.Get<Item>(customItemID);
                CustomItemValu = ValuObj.CreateValuCrnOrItem(customItemID, customItemCount);
            }
        }
    }

    [Serializable]
    public class RoomEffGroup : BaseWithStringID
    {
        public bool isGoodEffect;
        public string iconImageID;
        public string nameTextID;
        public List<string> effectIDs;
        [NonSerialized] protected List<PassiveEffect> _effects;
        
        // get

        public List<PassiveEffect> Effects => _effects;

        // ##

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            _effects = new List<PassiveEffect>();
            foreach (var effID in effectIDs)
                Effects.Add(gameData.GetPE(effID));
        }
    }
    
    [Serializable]
    public class RoomIncidentType : Base
    {
        public string type;

        public override object GetTableKey()
        {
            // Incident types are keyed by the type string that RoomIncident.type refers to.
            return type;
        }
    }

    [Serializable]
    public class RoomIncident : BaseWithStringID
    {
        public string type; // RoomIncidentType > type 
        public string rewardTable;
        [NonSerialized] protected RangedReward _rewardTable;

        public string spawnTable;
        [NonSerialized] protected RangedSpawn _spawnTable;

        public string addCostVPN;

        public int maxAddCount;

        // get
        public RangedReward RewardTable => _rewardTable;
        public RangedSpawn SpawnTable => _spawnTable;

        // NonSerialized / custom
        public List<ValuPerNumber> ListAddCostVPN { get; protected set; }


        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            // The addCostVPN string is the list key for the ValuPerNumber rows kept in
            // ListAddCostVPN.
            ListAddCostVPN = gameData.GetList<ValuPerNumber>(addCostVPN);
            _rewardTable = gameData.Get<RangedReward>(rewardTable);

            // The spawn table is optional, and a blank name leaves SpawnTable null. The reward
            // table lookup runs for every incident.
            if (!string.IsNullOrEmpty(spawnTable))
                _spawnTable = gameData.Get<RangedSpawn>(spawnTable);
        }
    }

    /// <summary>
    /// Stage row whose wave data is built in Customize from its monster list and unit and boss
    /// columns.
    /// </summary>
    [Serializable]
    public class RoomStage : BaseGen<RoomStage>
    {
        public string roomID;
        public int grade;
        public int level;
        public int stage; // RoomStageInfo count
        public int randomIdx;

        public string bgs;

        [SerializeField] int unitLevel;
        [SerializeField] int unit_rarity;
        [SerializeField] double unit_atkFactor;
        [SerializeField] double unit_hpFactor;
        [SerializeField] int unit_gearGrade;
        [SerializeField] int unit_gearUpgrade;
        [SerializeField] string boss;
        [SerializeField] int bossLevel;
        [SerializeField] int boss_rarity;
        [SerializeField] double boss_atkFactor;
        [SerializeField] double boss_hpFactor;
        [SerializeField] int boss_gearGrade;
        [SerializeField] int boss_gearUpgrade;
        [SerializeField] float spawnCooltime;
        public List<MonIDAndCount> monList;

        [NonSerialized] protected WaveSpawn _saveSpawnInfo;
        [NonSerialized] protected List<GroupSpawnBase.UnitInfo> _realWaveUnitInfos;

        // 루트보상 후보선정.. 소모 경화 환원 > (변경시 stageid 변경 필수) & 교환 아이템 선정용.
        public List<ValuObj> rewardDropCandiValuObjs; // 경화 drop 용도 및 아이템 순수 현장 직접 후보 획득 환원 방법.

        /// <summary>
        /// Not filled from table data in Customize. It changes only through UpdateRoomStagePower.
        /// </summary>
        public long RoomStagePower;

        
        public WaveSpawn WaveSpawnInfo => _saveSpawnInfo;
        public List<GroupSpawnBase.UnitInfo> RealWaveUnitInfos => _realWaveUnitInfos;

        public void UpdateRoomStagePower(long power)
        {
            RoomStagePower = power;
        }

        // Feature

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            // Builds the stage's wave from monList, the unit and boss stat columns and the table's
            // spawnCooltime. WaveSpawnInfo returns this result.
            _saveSpawnInfo = WaveSpawn.CreateSingleGroupWave(stage, ListMonIDAndCount.ToUnitIDs(monList), 
                                                             unitLevel, unit_rarity, unit_atkFactor, unit_hpFactor, unit_gearGrade, unit_gearUpgrade,
                                                             spawnCooltime, 
                                                             boss, bossLevel, boss_rarity, boss_atkFactor, boss_hpFactor, boss_gearGrade, boss_gearUpgrade);

            // 완결 Stage 만들어 진행률 얻어옴.
            _realWaveUnitInfos = WaveSpawn.CreateSingleGroupWave(stage, ListMonIDAndCount.ToUnitIDs(monList), 
                                                                 unitLevel, unit_rarity, unit_atkFactor, unit_hpFactor, unit_gearGrade, unit_gearUpgrade, 
                                                                 1f, 
                                                                 boss, bossLevel, boss_rarity, boss_atkFactor, boss_hpFactor, boss_gearGrade, boss_gearUpgrade).GetAllUnitInfos(false);
        }

        /// <summary>
        /// 이 테이블은 RoomID 를 Key 로 캐싱.
        /// </summary>
        public override void StaticSetupTableCache(DataTable<RoomStage> dt)
        {
            // Groups stages by roomID in GetRows order, the same way RoomLevel groups its rows.
            foreach (RoomStage r in dt.GetRows())
                dt.GetSubList(r.roomID).Add(r);
        }
    }
}
