/*
 * Wraps an IGameData table store and answers row lookups. After data is loaded, SetupCache must
 * run once to build derived caches from the tables: passive and active skill open levels by unit
 * level, embassy region skill effects per level, active skills grouped by group ID and sorted by
 * level, and monster gear stats by stat type. The same step links rows together (story chapters
 * into books, relics into sets) and fills negative attack and skill delays from motion lengths.
 * Most skill and embassy queries read those caches, so they work only after SetupCache. The
 * remaining helpers resolve ValuObj rewards to text IDs and grade colors, and compute stage power
 * by creating temporary enemy units.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData;
using GameData.JsonObject;
using GameEnums;
using UnityEngine;
using UnityEngine.Events;
using FF.Types.Valu;
using static FF.Res.GroupSpawnBase;
using CodeStage.AntiCheat.ObscuredTypes;
using Region = GameEnums.Region;

namespace Meta {

/// <summary>
///     게임 데이터 조회 서비스
/// </summary>
public class GameDataService
{
        /// <summary>
        /// The constructor sets this and _textLangCodeLoaded to null; no other code in this class
        /// writes either field.
        /// </summary>
        protected string _gameDataHashLoaded;
        protected string _textLangCodeLoaded;

        #region variables for cached data

        // for domination infos
        private Dictionary<int, HashSet<int>> _unitNewPassiveSkillOpenLvByRarity;
        /// <summary>
        /// Maps each SkillLevelMeta unitLv_s to its row. It is built with ToDictionary, so two rows
        /// with the same unit level throw during SetupCache.
        /// </summary>
        private Dictionary<ObscuredInt, SkillLevelMeta> _skillLevelMetaByUnitLevel;

        // For unit skills
        private Dictionary<ObscuredInt, HashSet<ObscuredInt>> _psvSkillOpenLevelsBySkillNoHash;
        /// <summary>
        /// Keyed by passive skill number 1 to 3. Each list holds, in table order, the unit levels
        /// at which that skill's level changes, so entry k-1 is the unit level that opens skill
        /// level k and Count is the maximum skill level. The Hash twin holds the same levels for
        /// fast membership tests.
        /// </summary>
        private Dictionary<ObscuredInt, List<ObscuredInt>> _psvSkillOpenLevelsBySkillNoList;
        /// <summary>
        /// The same open-level list for the active skill: entry k-1 is the unit level at which
        /// active skill level k opens.
        /// </summary>
        private List<ObscuredInt> _activeSkillOpenLevelBySkillNoList;
        /// <summary>
        /// Highest unitLv_s in the SkillLevelMeta table, computed while the skill open-level caches
        /// are built.
        /// </summary>
        private ObscuredInt _maxUnitLevelForSkill;

        // For embassy region skill effects
        private Dictionary<Tuple<string, string, int>, List<EmbassyRegionSkillEffect>> _embassyRegionSkillEffectsDic;
        /// <summary>
        /// Keyed by (region name, embassy skill name, level). Each value holds the effects in force
        /// at that exact level, and there is one entry for every level from 0 up to the
        /// EmbassyRegionSkillLevel row count inclusive.
        /// </summary>
        private Dictionary<Tuple<string, string, int>, List<EmbassyRegionSkillBonusEffect>>
                _embassyRegionSkillBonusEffectsDic;

        // For unit active skills
        private Dictionary<string, List<UnitActiveSkill>> _unitActiveSkillsByGroupIDDic;

        // For monster gear stat
        private Dictionary<StatTypeEnum, MonsterGearStat> _monsterGearStatDic;

        #endregion
        /// <summary>
        /// Null until set by this type or a subclass. Every pass-through and cache builder below
        /// dereferences it.
        /// </summary>
        public IGameData GameData { get; protected set; }
        public TextData TextDB { get; protected set; }

        /// <summary>
        /// True as soon as GameData is assigned, even if SetupCache has not yet built the caches.
        /// </summary>
        public bool IsInitialized => this.GameData != null;

        /// <summary>
        /// Forwards to GameData, so reading it before GameData is set throws
        /// NullReferenceException.
        /// </summary>
        public AsmtHelper AsmtHelper => this.GameData.GetAsmtHelper();

        /// <summary>
        /// Stored by the constructor and defaults to true; no code in this class reads it.
        /// </summary>
        protected Boolean _useGameDataFromServer = true;

        /// <summary>
        /// Loads nothing. GameData stays null, and IsInitialized false, until data is assigned.
        /// </summary>
        public GameDataService(bool bUseGameDataFromServer)
        {
                this._useGameDataFromServer = bUseGameDataFromServer;
                this._gameDataHashLoaded = null;
                this._textLangCodeLoaded = null;
        }

        /// <summary>
        /// Replaces every cache container with an empty one, so a repeated SetupCache rebuilds from
        /// scratch instead of adding duplicate keys.
        /// </summary>
        private void InitCaches()
        {
                this._unitNewPassiveSkillOpenLvByRarity = new Dictionary<int, HashSet<int>>();
                this._skillLevelMetaByUnitLevel = new Dictionary<ObscuredInt, SkillLevelMeta>();

                {
                        this._psvSkillOpenLevelsBySkillNoHash = new Dictionary<ObscuredInt, HashSet<ObscuredInt>>();
                        this._psvSkillOpenLevelsBySkillNoList = new Dictionary<ObscuredInt, List<ObscuredInt>>();

                        // Entries for passive skill numbers 1 to 3 are created up front because
                        // the builder and the lookups index these dictionaries directly. Any other
                        // skill number throws KeyNotFoundException.
                        for (int i = 1; i <= 3; i++) {
                                this._psvSkillOpenLevelsBySkillNoHash.Add(i, new HashSet<ObscuredInt>());
                                this._psvSkillOpenLevelsBySkillNoList.Add(i, new List<ObscuredInt>());
                        }

                        this._activeSkillOpenLevelBySkillNoList = new List<ObscuredInt>();
                }

                this._embassyRegionSkillEffectsDic =
                        new Dictionary<Tuple<string, string, int>, List<EmbassyRegionSkillEffect>>();
                this._embassyRegionSkillBonusEffectsDic =
                        new Dictionary<Tuple<string, string, int>, List<EmbassyRegionSkillBonusEffect>>();

                this._unitActiveSkillsByGroupIDDic = new Dictionary<string, List<UnitActiveSkill>>();

                this._monsterGearStatDic = new Dictionary<StatTypeEnum, MonsterGearStat>();
        }

        /// <summary>
        /// These Get and GetList overloads forward straight to GameData and add no caching or null
        /// handling of their own.
        /// </summary>
        public DataTable<T_OBJ> GetTable<T_OBJ>() where T_OBJ : Base
        {
                return this.GameData.GetTable<T_OBJ>();
        }

        public T_OBJ Get<T_OBJ>(string key) where T_OBJ : Base
        {
                return this.GameData.Get<T_OBJ>(key);
        }

        public T_OBJ Get<T_OBJ>(int key) where T_OBJ : Base
        {
                return this.GameData.Get<T_OBJ>(key);
        }

        public T_OBJ Get<T_OBJ>(Predicate<T_OBJ> match) where T_OBJ : Base
        {
                return this.GameData.Get<T_OBJ>(match);
        }

        public List<T_OBJ> GetList<T_OBJ>() where T_OBJ : Base
        {
                return this.GameData.GetList<T_OBJ>();
        }

        /// <summary>
        /// The key is passed through as an object, so the same call serves string keys (region,
        /// room ID, item category) and int keys (zone) alike.
        /// </summary>
        public List<T_OBJ> GetList<T_OBJ>(object key) where T_OBJ : Base
        {
                return this.GameData.GetList<T_OBJ>(key);
        }

        public List<T_OBJ> GetList<T_OBJ>(Predicate<T_OBJ> match) where T_OBJ : Base
        {
                return this.GameData.GetList<T_OBJ>(match);
        }

    /// <summary>
    /// The body is empty here. The method is virtual and takes the raw data strings, the text data,
    /// the hash, the language code and a progress callback.
    /// </summary>
    public virtual void SetupGameData(string strJsFKData, string strAbJsFKData, TextData textData, string gdHash,
        string langCode, UnityAction<int, int> cbLoading)
    {
    }
        /// <summary>
        /// Rewrites unit prefab paths by substring match. Each check re-reads the updated path, and
        /// none of the replacement paths contains a later search string, so the first matching rule
        /// wins: a path containing both "skeleton" and "hades" ends as the goblin path. A null
        /// prefabPath throws.
        /// </summary>
        void ScreenMonsterArt()
        {
            foreach(var unit in GameData.GetList<Unit>())
            {
                if(unit.prefabPath.Contains("skeleton"))
                {
                    unit.prefabPath = "Units/MONANIM_goblin_1";
                }
                if(unit.prefabPath.Contains("hades") || unit.prefabPath.Contains("king_skull"))
                {
                    unit.prefabPath = "Units/MONANIM_ogre_1";
                }
                if(unit.prefabPath.Contains("slime_10"))
                {
                    unit.prefabPath = "Units/MONANIM_slime_1";
                }
                if(unit.prefabPath.Contains("ogre_3"))
                {
                    unit.prefabPath = "Units/MONANIM_ogre_1";
                }
            }
        }

        public void SetupCache()
        {
                // The art swap runs before Customize, so OverrideMotionLength later looks up
                // motion lengths for the replacement prefab paths.
                if (Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix)
                {
                    ScreenMonsterArt();
                }
                // 각종 캐시 구축
                InitCaches();

                // The cache builders read rows through GetList and GetTable, so these GameData
                // preparation calls run before BuildCustomCache.
                this.GameData.SetupSecurity();
                this.GameData.SetupTableCache();
                this.GameData.CustomizeTable();

                // * CORE 관련 데이터 형식으로 변환
                BuildCustomCache();

                // NOTE: GameData에 Custom 연결하는 작업은 GameData 함수 이용해서 수행해야 함 (key, row 증가시키는 거 지원 때문)
                Customize();
        }

        /// <summary>
        /// Each builder fills its own cache, and none reads another's output.
        /// </summary>
        void BuildCustomCache()
        {
                BuildCustomCacheForUnitNewPassiveSkillMeta();
                BuildCustomCacheForEmbassySkills();
                BuildCustomCacheForUnitActiveSkills();
                BuildCustomCacheForMonsterGearStats();
        }

        void BuildCustomCacheForUnitNewPassiveSkillMeta()
        {
                // Groups new-passive open levels by rarity. The HashSet drops duplicate openLv_s
                // values within a rarity.
                foreach (var newPassiveSkillMeta in this.GameData.GetList<UnitNewPassiveSkillMeta>()) {
                        if (!this._unitNewPassiveSkillOpenLvByRarity.ContainsKey(newPassiveSkillMeta.rarity_s)) {
                                this._unitNewPassiveSkillOpenLvByRarity.Add(newPassiveSkillMeta.rarity_s,
                                        new HashSet<int>());
                        }
                        this._unitNewPassiveSkillOpenLvByRarity[newPassiveSkillMeta.rarity_s]
                                .Add(newPassiveSkillMeta.openLv_s);
                }

                {
                        var skillLevelMetaList = this.GameData.GetList<SkillLevelMeta>();
                        // Duplicate unitLv_s values make ToDictionary throw here.
                        this._skillLevelMetaByUnitLevel = skillLevelMetaList.ToDictionary(gdMeta => gdMeta.unitLv_s);
                        this._maxUnitLevelForSkill = skillLevelMetaList.Max(gdMeta => gdMeta.unitLv_s);
                        // Rows are walked in table order, not sorted. A row counts as an open
                        // level when its skill level differs from the previous row's, and the
                        // first row always counts. Example: unit levels 1, 5, 10, 15 with passive
                        // skill 1 levels 1, 1, 2, 3 give open levels [1, 10, 15].
                        for (int i = 0; i < skillLevelMetaList.Count; i++) {
                                var gdMeta = skillLevelMetaList[i];

                                // psv skill
                                for (int skillNo = 1; skillNo <= 3; skillNo++) {
                                        var finalSkillLvOfMeta = gdMeta.GetPsvSkillLv(skillNo);
                                        // The int casts compare the plain values of the two rows'
                                        // levels.
                                        if ((i == 0) || ((int) skillLevelMetaList[i - 1].GetPsvSkillLv(skillNo) !=
                                                (int) finalSkillLvOfMeta)) {
                                                this._psvSkillOpenLevelsBySkillNoHash[skillNo].Add(gdMeta.unitLv_s);
                                                this._psvSkillOpenLevelsBySkillNoList[skillNo].Add(gdMeta.unitLv_s);
                                        }
                                }

                                // active skill
                                if ((i == 0) || ((int) skillLevelMetaList[i - 1].activeSkillLv_s !=
                                                 (int) gdMeta.activeSkillLv_s)) {
                                        this._activeSkillOpenLevelBySkillNoList.Add(gdMeta.unitLv_s);
                                }
                        }
                }
        }

        /// <summary>
        /// Reads through Contexts.GameData rather than this.GameData. For every region × embassy
        /// skill × level it stores, per effect index, the last listed row whose level is at or
        /// below that level, and leaves out indexes with no such row. Example: index 2 with rows at
        /// levels 1 and 3 yields the level-1 row at level 2 and nothing at level 0.
        /// </summary>
        void BuildCustomCacheForEmbassySkills()
        {
                var allEmbassySkillNames = Enum.GetNames(typeof(EmbassySkill));
                var allRegionNames = Enum.GetNames(typeof(Region));
                // The loop below runs up to and including this row count, so a table with 5 rows
                // produces levels 0 through 5 (six entries per region and skill).
                var maxEmbassySkillLevel =
                        Contexts.GameData.GetTable<EmbassyRegionSkillLevel>().GetRows().Count;
                foreach (var regionName in allRegionNames) {
                        // table -> list 전환에 따른 오류 해결 (GetList<> 사용하여 key 부여)
                        var effects = Contexts.GameData.GetList<EmbassyRegionSkillEffect>(regionName);
                        var bonusEffects = Contexts.GameData.GetList<EmbassyRegionSkillBonusEffect>(regionName);
                        foreach (var skillGroupID in allEmbassySkillNames) {
                                // Where is lazy, so these filters are re-run for every level in
                                // the inner loop.
                                var effectsList = effects.Where(effect => effect.skill == skillGroupID);
                                var bonusEffectsList = bonusEffects.Where(effect => effect.skill == skillGroupID);
                                for (var skillLevel = 0; skillLevel <= maxEmbassySkillLevel; skillLevel++) {
                                        // LastOrDefault picks by list position. It returns the
                                        // highest qualifying level only when an index's rows are
                                        // listed in ascending level order.
                                        var sameLvEffectList = effectsList.GroupBy(effect => effect.index).Select(
                                                        indexEffects =>
                                                                indexEffects.LastOrDefault(item =>
                                                                        item.level <= skillLevel))
                                                .Where(selectedEffect => selectedEffect != null).ToList();
                                        // Add throws on a duplicate key. Names from Enum.GetNames
                                        // are distinct, so each key is produced once per build.
                                        this._embassyRegionSkillEffectsDic.Add(
                                                new Tuple<string, string, int>(regionName, skillGroupID, skillLevel),
                                                sameLvEffectList);
                                        var sameLvBonusEffectList = bonusEffectsList.GroupBy(effect => effect.index)
                                                .Select(indexEffects =>
                                                        indexEffects.LastOrDefault(item => item.level <= skillLevel))
                                                .Where(selectedEffect => selectedEffect != null).ToList();
                                        this._embassyRegionSkillBonusEffectsDic.Add(
                                                new Tuple<string, string, int>(regionName, skillGroupID, skillLevel),
                                                sameLvBonusEffectList);
                                }
                        }
                }
        }

        /// <summary>
        /// Groups active-skill rows by groupID_s and sorts each group by skillLv_s. The lookups
        /// below treat position k-1 as skill level k, whatever skillLv_s values the rows hold.
        /// </summary>
        void BuildCustomCacheForUnitActiveSkills()
        {
                var unitSkillsGroupByID =
                        this.GameData.GetTable<UnitActiveSkill>().GetRows().GroupBy(gd => gd.groupID_s);
                foreach (var unitSkillGroup in unitSkillsGroupByID) {
                        // orderby default is ascending order.
                        this._unitActiveSkillsByGroupIDDic.Add(unitSkillGroup.Key,
                                unitSkillGroup.OrderBy(gd => gd.skillLv_s).ToList());
                }
        }

        /// <summary>
        /// Replaces the empty dictionary from InitCaches. Two rows with the same StatType make
        /// ToDictionary throw.
        /// </summary>
        void BuildCustomCacheForMonsterGearStats()
        {
                this._monsterGearStatDic = Contexts.GameData.GetTable<MonsterGearStat>().GetRows()
                        .ToDictionary(row => row.StatType, row => row);
        }

        /// <summary>
        /// Links rows in place after all caches are built. Chapters are appended in Asmt list
        /// order, and GetStoryChapterForFieldArea iterates that order and falls back to its first
        /// entry.
        /// </summary>
        void Customize()
        {
                //스토리 관련
                {
                    // Only storybook assessments are linked: the chapter whose ID equals the
                    // assessment ID is appended to the book named by achiGroup.
                    foreach (Asmt kItem in this.GameData.GetList<Asmt>())
                    {
                        if (kItem.Type == AsmtType.storybook)
                        {
                            StoryChapter chapter = this.Get<StoryChapter>(kItem.id);
                            this.Get<StoryBook>(kItem.achiGroup).Chapters.Add(chapter);
                        }
                    }
                }

                // Relic Set 연결
                {
                        // Each relic is appended to the RelicsInSet list of the set named by its
                        // setID_s.
                        foreach (Relic kRelic in this.GameData.GetList<Relic>())
                                this.Get<RelicSet>(kRelic.setID_s).RelicsInSet.Add(kRelic);
                }


                // Runs last, after the art swap, so motion lengths are read for the final prefab
                // paths.
                OverrideMotionLength();
        }
        /// <summary>
        /// The body is empty.
        /// </summary>
        public void CreateEffPrefabSODic()
        {
        }

        /// <summary>
        /// A negative delay in the unit stats acts as a marker meaning "derive from the animation".
        /// Non-negative delays are left as they are.
        /// </summary>
        private void OverrideMotionLength()
        {
                foreach (var gdUnit in this.GameData.GetList<Unit>())
                {
                        OverrideAtkMotionLength(gdUnit);
                        OverrideSkillMotionLength(gdUnit);
                }
        }

        private void OverrideAtkMotionLength(Unit gdUnit)
        {
                // The check reads UnitStat.atkDelay_s, and the result goes to the unit's
                // atkDelay_s: the prefab's normal attack motion length plus
                // NORMAL_ATK_DELAY_CORRECTION. Example: a motion length of 0.8 and a correction of
                // 0.1 give 0.9.
                if ((float)gdUnit.UnitStat.atkDelay_s < 0.0f)
                {
                        gdUnit.atkDelay_s = Contexts.Meta.ViewConstantService.GetNormalAtkMotionLengthByPrefabPath(gdUnit.prefabPath)
                                + Contexts.GetConstant<float>("NORMAL_ATK_DELAY_CORRECTION");
                }
        }

        private void OverrideSkillMotionLength(Unit gdUnit)
        {
                // Units without an active skill keep their skill delays untouched.
                if (gdUnit.ActiveSkillAvail == false) { return; }

                // Each negative entry i is replaced with the motion length of skill i for the
                // prefab, plus the same correction constant used for normal attacks.
                for (int i = 0; i < gdUnit.UnitStat.skillDelays_s.Count; i++)
                {
                        if (gdUnit.UnitStat.skillDelays_s[i] < 0.0f)
                        {
                                gdUnit.skillDelays_s[i] = Contexts.Meta.ViewConstantService.GetSkillMotionLengthListByPrefabPath(gdUnit.prefabPath, i)
                                        + Contexts.GetConstant<float>("NORMAL_ATK_DELAY_CORRECTION");
                        }
                }
        }

        #region custom function

        /// <summary>
        /// Linear scan that returns the first product whose priceInApp equals the ID, or null when
        /// none matches.
        /// </summary>
        public ShopPrd GetShopPrdByInAppID(string inAppID)
        {
                return this.GameData.GetList<ShopPrd>().FirstOrDefault(dShopPrd => dShopPrd.priceInApp == inAppID);
        }

        public Unit GetUnit(string key)
        {
                return this.Get<Unit>(key);
        }

        public Item GetItem(string key)
        {
                return this.Get<Item>(key);
        }

        public Gear GetGear(string key)
        {
                return this.Get<Gear>(key);
        }

        public Relic GetRelic(string key)
        {
                return this.Get<Relic>(key);
        }

        /// <summary>
        /// Scans the item list stored under the "fampiece" key and returns the first item with that
        /// family ID, or null.
        /// </summary>
        public Item GetItemFamilyPiece(string familyID)
        {
                foreach (Item gdItem in this.GetList<Item>("fampiece")) {
                        if (gdItem.fpFamilyID == familyID) {
                                return gdItem;
                        }
                }

                return null;
        }

        /// <summary>
        /// Same scan over the "regpiece" list, matching on rpRegionID.
        /// </summary>
        public Item GetItemRegionPiece(string regionID)
        {
                foreach (Item gdItem in this.GetList<Item>("regpiece")) {
                        if (gdItem.rpRegionID == regionID) {
                                return gdItem;
                        }
                }

                return null;
        }

        // 0803 : BackServerGameDataManager에서 호출될 때 FF 호출하려다 보니 assert 발생 => null 체크, path 체크 추가함
        public ItemCategory GetItemCategory(ValuObj valuObj)
        {
                // Null, invalid and non-item values all map to NULL_VAL before the item lookup is
                // attempted.
                if (valuObj == null || valuObj.IsValid == false)
                        return ItemCategory.NULL_VAL;
                if (valuObj.Category != Category.ITM)
                        return ItemCategory.NULL_VAL;
                return this.GetItem(valuObj.ITM.itemID).Category;
        }

        /// <summary>
        /// Unlike GetItemCategory, this check and the ones below require a non-null valuObj and
        /// return false for any non-item category.
        /// </summary>
        public bool IsFamilyPieceItem(ValuObj valuObj)
        {
                if (valuObj.Category != Category.ITM)
                        return false;
                return this.GetItem(valuObj.ITM.itemID).Category == ItemCategory.fampiece;
        }

        public bool IsRegionPieceItem(ValuObj valuObj)
        {
                if (valuObj.Category != Category.ITM)
                        return false;
                return this.GetItem(valuObj.ITM.itemID).Category == ItemCategory.regpiece;
        }

        public bool IsMaterialItem(ValuObj valuObj)
        {
                if (valuObj.Category != Category.ITM)
                        return false;
                return this.GetItem(valuObj.ITM.itemID).Category == ItemCategory.ADVEV;
        }

        public bool IsMonsterItem(ValuObj valuObj)
        {
                if (valuObj.Category != Category.ITM)
                        return false;
                return this.GetItem(valuObj.ITM.itemID).Category == ItemCategory.MONSTER;
        }

        /// <summary>
        /// General form of the category checks above, taking the category to compare as an
        /// argument.
        /// </summary>
        public bool IsItemOfCat(ValuObj valuObj, ItemCategory category)
        {
                if (valuObj.Category != Category.ITM)
                        return false;
                return this.GetItem(valuObj.ITM.itemID).Category == category;
        }

        /// <summary>
        /// Matches both the in-app ID and the current build's platform. List.Find returns null when
        /// no row matches.
        /// </summary>
        public InApp GetInApp(string inAppID)
        {
                return this.GameData.GetList<InApp>().Find(
                        i => i.inAppID == inAppID && i.platform == Build.InAppPlatform);
        }

        /// <summary>
        /// The stage is 1-based and indexes the zone's list by position, so stage n must be the nth
        /// row. Example: for a zone with 10 rows, stage 10 returns index 9, stage 11 returns null,
        /// and stage 0 or less throws.
        /// </summary>
        public FieldStage GetFieldWaveInfoByZoneAndWave(int zone, int stage)
        {
                List<FieldStage> dStageList = this.GetList<FieldStage>(zone);
                if (stage > dStageList.Count) {
                        return null;
                }

                return dStageList[stage - 1];
        }

        /// <summary>
        /// First and Last throw InvalidOperationException when no zone has that area number.
        /// </summary>
        public FieldZoneV2 GetFirstFieldZoneForArea(int area)
        {
                return this.GameData.GetList<FieldZoneV2>().First(dZone => dZone.AreaNo == area);
        }

        public FieldZoneV2 GetLastFieldZoneForArea(int area)
        {
                return this.GameData.GetList<FieldZoneV2>().Last(dZone => dZone.AreaNo == area);
        }

        /// <summary>
        /// Only rows with randomIdx 0 are matched. Returns null when no wave fits the grade, level
        /// and wave number.
        /// </summary>
        public RoomStage GetRoomWaveInfo(string roomID, int grade, int level, int wave)
        {
                return this.GetList<RoomStage>(roomID).FirstOrDefault(
                        gdRoomStage => (gdRoomStage.grade == grade) && (gdRoomStage.level == level) &&
                                       (gdRoomStage.stage == wave) && (gdRoomStage.randomIdx == 0));
        }

        /// <summary>
        /// Counts waves with randomIdx 0 for the grade and level, the same filter GetRoomWaveInfo
        /// uses.
        /// </summary>
        public int GetTotalRoomWaves(string roomID, int grade, int level)
        {
                return this.GetList<RoomStage>(roomID).Count(
                        gdRoomStage => (gdRoomStage.grade == grade) && (gdRoomStage.level == level) &&
                                       (gdRoomStage.randomIdx == 0));
        }

        /// <summary>
        /// Power is computed once and stored on the row. Zero means "not computed", so a stage
        /// whose power really is 0 is recomputed on every call.
        /// </summary>
        public long GetFieldStagePowerFromCache(FieldStage gdStage)
        {
            if(gdStage.FieldStagePower == 0)
            {
                gdStage.FieldStagePower = GetPowerFromUnitInfos(gdStage.RealWaveUnitInfos);
            }

            return gdStage.FieldStagePower;
        }

        public long GetRoomStagePowerFromCache(RoomStage gdStage)
        {
            if (gdStage.RoomStagePower == 0)
            {
                gdStage.RoomStagePower = GetPowerFromUnitInfos(gdStage.RealWaveUnitInfos);
            }

            return gdStage.RoomStagePower;
        }

        /// <summary>
        /// The stored value is keyed only by the row. Once it is non-zero it is returned whatever
        /// lvDeltaMob and lvDeltaBoss are passed later.
        /// </summary>
        public long GetScaledSpawnWavePowerFromCache(ScaledSpawnWave gdSSW, int lvDeltaMob, int lvDeltaBoss)
        {
            if (gdSSW.ScaledSpawnWavePower == 0)
            {
                gdSSW.ScaledSpawnWavePower = GetPowerFromUnitInfos(gdSSW.GetRealWaveSpawnListFor(lvDeltaMob, lvDeltaBoss));
            }

            return gdSSW.ScaledSpawnWavePower;
        }

        /// <summary>
        /// For each unit info, creates a temporary enemy entity, applies rarity, ATK/HP factors and
        /// gear bonuses, adds its computed monster power, then destroys the entity. An empty list
        /// gives 0.
        /// </summary>
        private long GetPowerFromUnitInfos(List<UnitInfo> unitInfos)
        {
            string looksVer = "Default";

            long power = 0;

            foreach (var unitInfo in unitInfos)
            {
                var testUnitEntity = Contexts.WorldInstService.CreateWorldInstEnemyUnit(
                        unitInfo.UnitID, unitInfo.Level, looksVer, null, null);
                Contexts.WorldUnitHelperService.AppendEnemyBonusData(testUnitEntity,
                        unitInfo.Rarity, (float)unitInfo.ATKFactor, (float)unitInfo.HPFactor,
                        unitInfo.GearGrade, unitInfo.GearUpgrade);
                power += Contexts.WorldUnitHelperService.CalcAndGetMonsterPowerV3(testUnitEntity, looksVer);

                Contexts.WorldInstService.DestroyWorldInstUnit(testUnitEntity);
            }

            return power;
        }

        /// <summary>
        /// Returns the stage number of the zone's last row, or 0 when the zone has no rows.
        /// </summary>
        public int GetFinalStageForZone(int zone)
        {
                List<FieldStage> dStageList = this.GetList<FieldStage>(zone);
                if (dStageList.Count == 0) {
                        return 0;
                }

                return dStageList.Last().stage;
        }

        /// <summary>
        /// Returns null both when the room has no level list and when no row matches the grade and
        /// level.
        /// </summary>
        public RoomLevel GetRoomLevel(string roomID, int grade, int level)
        {
                List<RoomLevel> roomLevelList = this.GetList<RoomLevel>(roomID);
                if (roomLevelList == null) {
                        return null;
                }
                return roomLevelList.Find(e => e.grade == grade && e.level == level);
        }

        public List<RoomLevel> GetRoomLevelsForGrade(string roomID, int grade)
        {
                // The null-conditional makes a missing room yield null rather than an empty list.
                return this.GetList<RoomLevel>(roomID)?.FindAll(e => e.grade == grade);
        }

        /// <summary>
        /// Returns the value of the first row whose level_s is at or above the level, else the last
        /// row's value. Example: rows at 10, 20, 30 give the row-20 value for level 15 and the
        /// row-30 value for level 35. This assumes rows in ascending level order, and an empty
        /// table throws.
        /// </summary>
        public float GetPowerCorrectionValueByUnitLevel(int level)
        {
                var table = this.GameData.GetTable<PowerCorrectionByUnitLevel>().GetRows();
                return (table.FirstOrDefault(gdData => level <= gdData.level_s)?.value_s ?? table.Last().value_s);
        }

        /// <summary>
        /// Same threshold search as above, but it returns the whole row.
        /// </summary>
        public PowerCorrectionByPerkLevel GetPowerCorrectionValueByPerkLevel(int level)
        {
                var table = this.GameData.GetTable<PowerCorrectionByPerkLevel>().GetRows();
                return table.FirstOrDefault(gdData => level <= gdData.level_s) ?? table.Last();
        }

        /// <summary>
        /// Scans the main story book for a chapter whose assessment is a field zone or area unlock
        /// with RVInt equal to the area. A book with no chapters makes the fallback index throw.
        /// </summary>
        public StoryChapter GetStoryChapterForFieldArea(int area)
        {
                StoryBook dStoryBook = this.Get<StoryBook>("SB_MAINSTREAM");
                foreach (StoryChapter dChapter in dStoryBook.Chapters) {
                        Asmt dAsmt = Contexts.GameData.Get<Asmt>(dChapter.asmtID);
                        if (dAsmt != null) {
                                // 구형 일반카테고리 조건 로직
                                if (dAsmt.Mission.LV == "field#zone#unlock" || dAsmt.Mission.LV == "field#area#unlock") {
                                        if (dAsmt.Mission.RVInt == area) {
                                                return dChapter;
                                        }
                                }
                        }
                }

                // 해당 area가 없다면 가장 첫번째 chapter 리턴
                return dStoryBook.Chapters[0];
        }

        /// <summary>
        /// The key is built from the arguments: grade 3 and upgrade 2 give "GUPR_3_2".
        /// GetGearUpgradePointMat uses the "GUPM_" prefix the same way.
        /// </summary>
        public GearUpgradePointReq GetGearUpgradePointReq(int grade, int upgrade)
        {
                return this.Get<GearUpgradePointReq>($"GUPR_{grade}_{upgrade}");
        }

        public GearUpgradePointMat GetGearUpgradePointMat(int grade, int upgrade)
        {
                return this.Get<GearUpgradePointMat>($"GUPM_{grade}_{upgrade}");
        }

        public EmbassyRegionLevel GetEmbassyRegionLevel(string region, int level)
        {
                return this.Get<EmbassyRegionLevel>($"ERL_{region}_{level}");
        }

        /// <summary>
        /// Interpolating the enum writes its name, so this builds the same key as the string
        /// overload.
        /// </summary>
        public EmbassyRegionLevel GetEmbassyRegionLevel(Region region, int level)
        {
                return this.Get<EmbassyRegionLevel>($"ERL_{region}_{level}");
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for any combination that was not
        /// built: a level below 0 or above the table's row count, or a name outside the Region or
        /// EmbassySkill enums.
        /// </summary>
        public List<EmbassyRegionSkillEffect> GetEmbassyRegionSkillEffectsActive(string regionID, string skillID,
                int level)
        {
                return this._embassyRegionSkillEffectsDic[new Tuple<string, string, int>(regionID, skillID, level)];
        }

        public List<EmbassyRegionSkillBonusEffect> GetEmbassyRegionSkillBonusEffectsActive(string regionID,
                string skillID, int level)
        {
                return this._embassyRegionSkillBonusEffectsDic[new Tuple<string, string, int>(regionID, skillID, level)];
        }

        public GearUpgradeStatV2 GetGearUpgradeStat(int upgrade)
        {
                return this.Get<GearUpgradeStatV2>(upgrade);
        }

        /// <summary>
        /// Looks up through Contexts.Meta.GD rather than this instance's GameData, using the unit's
        /// logic group as the key.
        /// </summary>
        public UnitActionValue GetUnitActionValue(Unit gdUnit)
        {
                return Contexts.Meta.GD.Get<UnitActionValue>(gdUnit.LogicGroupString);
        }

        /// <summary>
        /// When no row has the given ID, falls back to the first row listed under the unit's logic
        /// group, or null if that list is empty.
        /// </summary>
        public UnitActionValue GetUnitActionValueByID(Unit gdUnit, string actionValueID)
        {
                UnitActionValue gdUnitActionValue = Contexts.Meta.GD.Get<UnitActionValue>(actionValueID);
                if (gdUnitActionValue == null) {
                        var actionValuesOfUnit = Contexts.Meta.GD.GetList<UnitActionValue>(gdUnit.LogicGroupString);
                        gdUnitActionValue = actionValuesOfUnit.FirstOrDefault();
                }
                return gdUnitActionValue;
        }

        /* ---------------------------------------------------------------------------- */
        /* 스킬 관련 데이터 접근 : 시스템 스펙 변경에 따라 자주 수정될 수밖에 없는 영역 */

        // 이 부분이 가장 자주 수정되는 부분
        // 데이터셋 구축에 대한 구조적인 수정이 필요한 경우가 있으며,
        // 스킬 관련 (도감 포함) 뷰/로직이 이에 의존성을 갖게되어 같이 영향을 받는 영역

        #region 미리 가공된 데이터 접근 : 소모임 지원 (20190913)

        public int GetPassiveSkillMaxLv(int skillNo)
        {
                // The number of recorded open levels is the maximum skill level: open levels [1,
                // 10, 15] give 3.
                return this._psvSkillOpenLevelsBySkillNoList[skillNo].Count;
        }

        /// <summary>
        /// skillLv is 1-based. With open levels [1, 10, 15], skill level 2 returns 10, and skill
        /// level 4 returns the sentinel 999999 meaning "never opens". A skillLv of 0 or less
        /// throws.
        /// </summary>
        public int GetPassiveSkillV3OpenLv(int skillNo, int skillLv)
        {
                var openLevels = this._psvSkillOpenLevelsBySkillNoList[skillNo];
                if (skillLv > openLevels.Count) {
                        return 999999;
                }
                return this._psvSkillOpenLevelsBySkillNoList[skillNo][skillLv - 1];
        }

        #endregion

        /// <summary>
        /// Concatenates every PassiveSkill_V3 row listed under each group ID in the unit's
        /// passiveSkillIDs_s, keeping group order.
        /// </summary>
        public List<PassiveSkill_V3> GetV3PassiveSkillsByUnit(string unitID)
        {
                return this.GetUnit(unitID).passiveSkillIDs_s
                        .Select(this.GetList<PassiveSkill_V3>)
                        .SelectMany(x => x)
                        .ToList();
        }

        private PassiveSkill_V3 GetV3PassiveSkillOfLevel(string groupID, int skillLv)
        {
                // Group ID X at level 2 gives the key "X_LV2".
                var uniqueID = $"{groupID}_LV{skillLv}";
                return this.Get<PassiveSkill_V3>(uniqueID);
        }

        /// <summary>
        /// Counts open levels at or below unitLv, but the scan starts at index 1, so a unit below
        /// the first open level still gets level 1. With [1, 10, 15]: unitLv 5 gives 1, 10 and 12
        /// give 2, and 20 gives 3. An empty list gives 0.
        /// </summary>
        private int GetV3PassiveSkillLevelByUnitLevel(int skillNo, int unitLv)
        {
                var levelList = this._psvSkillOpenLevelsBySkillNoList[skillNo];
                int levelCount = levelList.Count;
                for (int i = 1; i < levelCount; i++) {
                        int levelAt = levelList[i];
                        if (unitLv < levelAt) {
                                return i;
                        }
                }

                return levelCount;
        }

        // 유닛 레벨에 따라, 해당 유닛에 사용 가능한 Passive Skill들 리턴
        public List<PassiveSkill_V3> GetAvailV3PassiveSkills(string unitID, int unitLv)
        {
                var validSkillList = new List<PassiveSkill_V3>();
                var unitGameData = this.GetUnit(unitID);
                // Skill numbers 1 to 3 each contribute one row at the level the unit level
                // reaches. Skill numbers for which the unit has no group ID are skipped.
                for (int skillNo = 1; skillNo <= 3; skillNo++) {
                        int skillLv = this.GetV3PassiveSkillLevelByUnitLevel(skillNo, unitLv);
                        var skillGroupID = unitGameData.GetPassiveSkillV3GroupID(skillNo);
                        if (skillGroupID != null) {
                                validSkillList.Add(this.GetV3PassiveSkillOfLevel(skillGroupID, skillLv));
                        }
                }

                return validSkillList;
        }

        /// <summary>
        /// openLv must be exactly a recorded open level. If several skill numbers open at that unit
        /// level, only the first one found in the dictionary is returned.
        /// </summary>
        public PassiveSkill_V3 GetPassiveSkillV3WithOpenLv(string unitID, int openLv)
        {
                if (this.IsAnyPassiveSkillV3OpenLv(openLv) == false) {
                        return null;
                }

                // Both calls scan the same hash sets, so after the check above succeeds this
                // returns a valid skill number.
                int skillNo = this.GetPassiveSkillNoV3ByOpenLevel(openLv);
                if (skillNo < 0) {
                        return null;
                }

                var unitGameData = this.GetUnit(unitID);
                var skillGroupID = unitGameData.GetPassiveSkillV3GroupID(skillNo);
                if (skillGroupID == null) {
                        return null;
                }

                // The open level itself is used as the unit level, which gives the skill level
                // that opens at that point.
                int skillLv = this.GetV3PassiveSkillLevelByUnitLevel(skillNo, openLv);
                return this.GetV3PassiveSkillOfLevel(skillGroupID, skillLv);
        }

        private bool IsAnyPassiveSkillV3OpenLv(int unitLevel)
        {
                return this._psvSkillOpenLevelsBySkillNoHash.Values.Any(
                        openLevels => openLevels.Contains(unitLevel));
        }

        private int GetPassiveSkillNoV3ByOpenLevel(int openLv)
        {
                foreach (var skillLevelEntry in this._psvSkillOpenLevelsBySkillNoHash) {
                        if (skillLevelEntry.Value.Contains(openLv)) {
                                return skillLevelEntry.Key;
                        }
                }

                return -1;
        }

        /// <summary>
        /// Returns the row of the group whose skillLv_s equals the requested level, or null.
        /// </summary>
        public UpperPassiveSkill_V3 GetUpperPassiveSkillV3(string upperPassiveSkillGroupID, int upperPassiveLv)
        {
                var gdUpperPassiveSkill = this.GetList<UpperPassiveSkill_V3>(upperPassiveSkillGroupID).
                        FirstOrDefault(skill => skill.skillLv_s == upperPassiveLv);
                if (gdUpperPassiveSkill == null) {
                        return null;
                }

                return gdUpperPassiveSkill;
        }

        // V3 Active 스킬 처리

        public UnitActiveSkill Get_Index0_ActiveSkillBySkillLevel(string unitID, int skillLv)
        {
                return this.GetActiveSkillBySkillLevel(unitID, skillLv, 0); // 기본 인덱스 0으로 리턴
        }

        /// <summary>
        /// Indexes the group directly, so a group ID absent from the cache throws here, unlike
        /// GetActiveSkillForUnit. skillLv is clamped from above: with 3 cached rows, skill level 5
        /// returns index 2. A skillLv of 0 or less throws.
        /// </summary>
        public UnitActiveSkill GetActiveSkillBySkillLevel(string unitID, int skillLv, int skillIdx)
        {
                var unitGameData = this.GetUnit(unitID);
                var cachedSkillList = this._unitActiveSkillsByGroupIDDic[unitGameData.GetActiveSkillID(skillIdx)];
                if (cachedSkillList.Any() == false) {
                        return null;
                }

                return cachedSkillList[Math.Min(cachedSkillList.Count - 1, skillLv - 1)];
        }

        /// <summary>
        /// Produces one ID per active skill index. Each index must resolve to a skill, because a
        /// null result is dereferenced for its id.
        /// </summary>
        public List<string> GetAllActiveSkillIDsForUnit(string unitID, int unitLv)
        {
                var ids = new List<string>();
                var unitGameData = this.GetUnit(unitID);
                for (var i = 0; i < unitGameData.ActiveSkillCount; i++) {
                        ids.Add(this.GetActiveSkillForUnit(unitID, unitLv, i).id);
                }

                return ids;
        }

        public UnitActiveSkill Get_Index0_ActiveSkillForUnit(string unitID, int unitLv)
        {
                return this.GetActiveSkillForUnit(unitID, unitLv, 0); // 기본 인덱스 0으로 리턴
        }

        public UnitActiveSkill GetActiveSkillForUnit(string unitID, int unitLv, int skillIdx)
        {
                var gdUnit = this.GetUnit(unitID);
                string groupID = gdUnit.GetActiveSkillID(skillIdx);
                // A group ID with no cached rows returns null instead of throwing.
                if (this._unitActiveSkillsByGroupIDDic.ContainsKey(groupID) == false)
                        return null;

                var cachedSkillList = this._unitActiveSkillsByGroupIDDic[groupID];
                if (cachedSkillList.Any() == false) {
                        return null;
                }

                // The unit level must reach the first active open level. Otherwise skillLv is 0,
                // the index becomes -1 and the list access throws.
                int skillLv = this.GetActiveSkillLevelByUnitLevel(unitLv);
                return cachedSkillList[Math.Min(cachedSkillList.Count - 1, skillLv - 1)];
        }

        /// <summary>
        /// Counts the open levels at or below unitLv. With [1, 20, 40], unit level 25 gives skill
        /// level 2.
        /// </summary>
        public int GetActiveSkillLevelByUnitLevel(int unitLv)
        {
                return this._activeSkillOpenLevelBySkillNoList.Count(
                        openLevel => ((int) openLevel <= unitLv));
        }

        /// <summary>
        /// Inverse of the method above: with [1, 20, 40], skill level 2 gives 20. A skill level
        /// past the list returns 0, and one of 0 or less throws.
        /// </summary>
        public int GetActiveSkillOpenLevelBySkillLevel(int skillLv)
        {
                if (skillLv <= this._activeSkillOpenLevelBySkillNoList.Count) {
                        return this._activeSkillOpenLevelBySkillNoList[skillLv - 1];
                }

                return 0;
        }

        /* V3 Active 스킬 처리 */

        /* skill 관련 데이터 처리 끝 */
        /* ---------------------------------------------------------------------------- */

        /* monster 스탯 처리 */
        public MonsterGearStat GetMonsterGearStat(StatTypeEnum statTypeEnum)
        {
                // Returns null for stat types that have no MonsterGearStat row.
                if (this._monsterGearStatDic.ContainsKey(statTypeEnum) == false)
                        return null;
                return this._monsterGearStatDic[statTypeEnum];
        }

        public GearRegionSetEffect GetGearRegionSetEffect(string region, Specialty specialty, int grade)
        {
                // First throws when the region has no row with that specialty and grade.
                return this.GetList<GearRegionSetEffect>(region).First(
                        gearRegionSetEffect => gearRegionSetEffect.Specialty == specialty &&
                                               (int) gearRegionSetEffect.grade_s == grade);
        }

        // NOTE: regionEffectOn parameter는 지역 service 구조상 특정 지역의 유효성 체크를 gdeff 쪽에서 처리할 수
        // 없기 때문에 만들어낸 stop gap solution 임
        public float GetGearPassiveEffectStatValue(Gear kGearData, string effectID, int upgrade,
                bool regionEffectOn = false)
        {
                // Upgrades count only when the gear lists this effect. Otherwise the base value is
                // returned unscaled, plus any region factor.
                upgrade = kGearData.effectIDs.Contains(effectID) ? upgrade : 0;

                PassiveEffect dEff = Contexts.GameData.GameData.GetPE(effectID);
                // Effects that are not stat effects contribute 0.
                if (!(dEff is PassiveEffect_STAT))
                        return 0.0f;
                var iVal = (dEff as PassiveEffect_STAT).value_s;

                // 기본 값 계산
                float fBaseDiff = 1.0f;
                // Upgrade steps compound. Example: a base of 100 with upgrade steps of 10% and 20%
                // gives 1.1 × 1.2 = 1.32, so fBaseDiff becomes 0.32 and the result 132. A 10%
                // region constant is added linearly, giving 100 × 1.42 = 142.
                for (int iLoop = 1; iLoop <= upgrade; iLoop++) {
                        GearUpgradeStatV2 kUpgradeStat = Contexts.GameData.GetGearUpgradeStat(iLoop);
                        fBaseDiff *= 1f + ((float)kUpgradeStat.value_s / 100f);
                }

                fBaseDiff -= 1.0f;

                // 권역 체크
                float fRegionFactor = 0.0f;
                if (regionEffectOn) {
                        fRegionFactor += Contexts.GetConstant<float>("GEAR_REGION_BUFF_PCT") / 100f;
                }

                // 지각 체크
                float fSpfBuff = 0.0f;

                float fFinalDelta = ((float) iVal) * (1f + fBaseDiff + fRegionFactor);
                fFinalDelta += fSpfBuff;

                return fFinalDelta;
        }

        #region UI_DropGCObj

        /// <summary>
        /// Gear candidates all compete for a single slot, since any existing entry of the same
        /// category matches. Other categories fall to the default case, leave obtainedObj false and
        /// are appended as they come. Example: [gearA, itemX, better gearB] gives [gearB, itemX],
        /// and gear keeps the position of the first gear seen.
        /// </summary>
        public List<ValuObj> GetDropGCObjBest(List<ValuObj> dropGCObj_candiObjs)
        {
                List<ValuObj> dropGCObj_bestObjs = new List<ValuObj>();
                for (int j = 0; j < dropGCObj_candiObjs.Count; j++) {
                        ValuObj valuObj_candi = dropGCObj_candiObjs[j];

                        bool obtainedObj = false;
                        for (int k = 0; k < dropGCObj_bestObjs.Count; k++) {
                                ValuObj valuObj_dropGC = dropGCObj_bestObjs[k];

                                if (valuObj_dropGC.Category == valuObj_candi.Category) {
                                        switch (valuObj_candi.Category) {
                                        case Category.GER:
                                        {
                                                var compareGear = Contexts.GameData.Get<Gear>(valuObj_candi.GER.gearID);
                                                var existGear = Contexts.GameData.Get<Gear>(valuObj_dropGC.GER.gearID);

                                                // A candidate that is not better is dropped; it
                                                // replaces the entry only when it is better.
                                                if (compareGear.IsBetterGear(existGear)) {
                                                        dropGCObj_bestObjs[k] = valuObj_candi;
                                                }
                                                obtainedObj = true;
                                                break;
                                        }
                                        default:
                                                break;
                                        }

                                        if (obtainedObj) {
                                                break;
                                        }
                                }
                        }

                        if (!obtainedObj) {
                                dropGCObj_bestObjs.Add(valuObj_candi);
                        }
                }

                return dropGCObj_bestObjs;
        }

        #endregion

        /// <summary>
        /// Key format is "&lt;eventID&gt;_&lt;day&gt;", so day 3 of event E is "E_3".
        /// </summary>
        public LoginEventReward GetLoginEventReward(string eventID, int day)
        {
                return this.Get<LoginEventReward>($"{eventID}_{day}");
        }

        /// <summary>
        /// Prefers the grade-specific text ID when the text service has it. Example: specialty S,
        /// part P, nameID N, grade 3 tries "S_P_N_G3", then falls back to "S_P_N".
        /// </summary>
        public static string GetGearNameTextID(Gear dGear)
        {
                string textID = $"{dGear.specialty}_{dGear.part}_{dGear.nameID}_G{dGear.grade}";
                string defaultNameTextID = dGear.specialty + "_" + dGear.part + "_" + dGear.nameID;

                if (Contexts.Meta.TextService.Has(textID)) {
                        return textID;
                }

                return defaultNameTextID;
        }

        public static string GetGearName(Gear dGear)
        {
                return Contexts.Meta.TextService.Get(GetGearNameTextID(dGear));
        }

        /// <summary>
        /// Returns display text. Missing rows yield fixed placeholder strings instead of throwing,
        /// and a unit's name reads "Family (Skin)".
        /// </summary>
        public string GetValuNameText(ValuObj valuObj)
        {
                var textService = Contexts.Meta.TextService;
                switch (valuObj.Category) {
                case Category.CRN:
                        return textService.Get(valuObj.CRN.GetNameTextID());
                case Category.ITM: {
                        var gdItem = this.Get<Item>(valuObj.ITM.itemID);
                        return gdItem != null ? gdItem.NameText : "ITEM_ID_INVALID";
                }
                case Category.GER: {
                        var gdGear = this.Get<Gear>(valuObj.GER.gearID);
                        return gdGear != null ? textService.Get(GetGearNameTextID(gdGear)) : "GEAR_ID_INVALID";
                }
                case Category.UNT: {
                        var gdUnit = this.Get<Unit>(valuObj.UNT.unitID);
                        return gdUnit != null
                                ? textService.Get(gdUnit.FamilyNameTextID) + " (" + textService.Get(
                                          gdUnit.SkinNameTextID) + ")"
                                : "UNIT_ID_INVALID";
                }
                case Category.HXP:
                        return textService.Get("HERO_XP");
                case Category.RLC: {
                        var gdRelic = this.Get<Relic>(valuObj.RLC.typeID);
                        return gdRelic != null ? textService.Get(gdRelic.NameTextID) : "RELIC_ID_INVALID";
                }
                default:
                        return "VALU_CAT_INVALID";
                }
        }

        /// <summary>
        /// Returns text IDs, not resolved text. Only items read the ID from their row; the other
        /// categories use fixed IDs.
        /// </summary>
        public string GetValuCategoryTextID(ValuObj valuObj)
        {
                switch (valuObj.Category) {
                case Category.CRN:
                        return "ITEM_CURRENCY_SUBCATEGORY";
                case Category.ITM: {
                        var gdItem = this.Get<Item>(valuObj.ITM.itemID);
                        return gdItem != null ? gdItem.SubCatTextID : "ITEM_ID_INVALID";
                }
                case Category.GER:
                        return "VALU_GEAR_SUBCAT";
                case Category.UNT:
                        return "VALU_UNIT_SUBCAT";
                case Category.HXP:
                        return "VALU_HXP_SUBCAT";
                case Category.RLC:
                        return "VALU_RELIC_SUBCAT";
                default:
                        return "VALU_CAT_INVALID";
                }
        }

        /// <summary>
        /// For currency this returns the same description ID as GetValuDescTextID. Items differ
        /// between the two methods: TooltipText here, DescText there.
        /// </summary>
        public string GetValuTooltipTextID(ValuObj valuObj)
        {
                switch (valuObj.Category) {
                case Category.CRN:
                        return Currency.GetDescTextID(valuObj.CRN.type);
                case Category.ITM: {
                        var gdItem = this.Get<Item>(valuObj.ITM.itemID);
                        return gdItem != null ? gdItem.TooltipText : "ITEM_ID_INVALID";
                }
                case Category.GER:
                        return "_NO_GEAR_DESC";
                case Category.UNT: {
                        var gdUnit = this.Get<Unit>(valuObj.UNT.unitID);
                        return gdUnit != null ? gdUnit.DescTextID : "UNIT_ID_INVALID";
                }
                case Category.HXP:
                        return "HERO_XP_DESC";
                case Category.RLC:
                        return "_NO_RELIC_DESC";
                default:
                        return "VALU_CAT_INVALID";
                }
        }

        public string GetValuDescTextID(ValuObj valuObj)
        {
                switch (valuObj.Category) {
                case Category.CRN:
                        return Currency.GetDescTextID(valuObj.CRN.type);
                case Category.ITM: {
                        var gdItem = this.Get<Item>(valuObj.ITM.itemID);
                        return gdItem != null ? gdItem.DescText : "ITEM_ID_INVALID";
                }
                case Category.GER:
                        return "_NO_GEAR_DESC";
                case Category.UNT: {
                        var gdUnit = this.Get<Unit>(valuObj.UNT.unitID);
                        return gdUnit != null ? gdUnit.DescTextID : "UNIT_ID_INVALID";
                }
                case Category.HXP:
                        return "HERO_XP_DESC";
                case Category.RLC:
                        return "_NO_RELIC_DESC";
                default:
                        return "VALU_CAT_INVALID";
                }
        }

        /// <summary>
        /// Returns null for categories without grades. The row lookups here have no null check, so
        /// an unknown ID throws.
        /// </summary>
        public string GetValuGradeTextID(ValuObj valuObj)
        {
                switch (valuObj.Category) {
                case Category.GER:
                        return GradeConvert.ToTextID(this.Get<Gear>(valuObj.GER.gearID).GradeName);
                case Category.UNT:
                        return GradeConvert.ToTextID(this.Get<Unit>(valuObj.UNT.unitID).GradeName);
                case Category.RLC:
                        return GradeConvert.ToTextID(this.Get<Relic>(valuObj.RLC.typeID).GradeName);
                default:
                        return null;
                }
        }

        public Color GetValuGradeColor(ValuObj valuObj)
        {
                switch (valuObj.Category) {
                case Category.GER: {
                        Gear gdGear = this.Get<Gear>(valuObj.GER.gearID);
                        return Contexts.Meta.GetGradeColorList().GetColorForGrade(gdGear.GradeName);
                }
                case Category.UNT: {
                        Unit gdUnit = this.Get<Unit>(valuObj.UNT.unitID);
                        return Contexts.Meta.GetGradeColorList().GetColorForGrade(gdUnit.GradeName);
                }
                case Category.RLC: {
                        Relic gdRelic = this.Get<Relic>(valuObj.RLC.typeID);
                        return Contexts.Meta.GetGradeColorList().GetColorForGrade(gdRelic.GradeName);
                }
                default:
                        // For categories without grades this returns Unity's default Color, which
                        // has every channel at 0.
                        return default(Color);
                }
        }

        /// <summary>
        /// Rarity must lie within the configured minimum and maximum, inclusive. Example: rarity 4
        /// with faction F looks up "UNTCVT_4_F".
        /// </summary>
        public UnitConvert GetUnitConvertFor(int rarity, Faction faction)
        {
                int minRarity = Contexts.GetConstant<int>("UNIT_CONVERT_FACTION_RARITY_MIN");
                int maxRarity = Contexts.GetConstant<int>("UNIT_CONVERT_FACTION_RARITY_MAX");
                if (rarity < minRarity || rarity > maxRarity) {
                        return null;
                }
                return this.Get<UnitConvert>($"UNTCVT_{rarity}_{faction}");
        }

        public Unit GetUnitOfFamilyRarityFaction(UnitFamily dFamily, int rarity, Faction faction, bool ownable)
        {
                // Returns the first match in table row order. ownable must match exactly, so the
                // same family, rarity and faction can resolve to different units depending on that
                // flag.
                foreach (Unit gdUnit in this.GameData.GetTable<Unit>().GetRows()) {
                        if (gdUnit.ownable != ownable)
                                continue;
                        if (gdUnit.Rarity == rarity && gdUnit.Faction == faction && gdUnit.Family == dFamily) {
                                return gdUnit;
                        }
                }

                return null;
        }

        #endregion
}

}
