/*
 * Interfaces of the game data layer. IGameData looks up typed tables and rows by string key, int
 * key or predicate, builds lists, optionally under a sub-list key, and gives passive effects,
 * unlocks, texts and meta. ITableSOLoader loads or creates table assets, and IUnlockState supplies
 * the player values that unlock rules are checked against.
 */
using GameEnums;
using System;
using System.Collections.Generic;

namespace GameData.JsonObject
{
    public interface IGameData
    {
        bool IsShowActiveSkillDescLog();
        /// <summary>
        /// All generic lookups are limited to Base rows, the same type IDataTableBase lists through
        /// GetBaseRows.
        /// </summary>
        DataTable<T_TABLE> GetTable<T_TABLE>() where T_TABLE : Base;
        T_TABLE Get<T_TABLE>(string key) where T_TABLE : Base;
        T_TABLE Get<T_TABLE>(int key) where T_TABLE : Base;
        T_TABLE Get<T_TABLE>(Predicate<T_TABLE> match) where T_TABLE : Base;
        List<T_TABLE> GetList<T_TABLE>() where T_TABLE : Base;
        List<T_TABLE> GetList<T_TABLE>(object subListKey) where T_TABLE : Base;
        List<T_TABLE> GetList<T_TABLE>(Predicate<T_TABLE> match) where T_TABLE : Base;
        PassiveEffect GetPE(string effectID);
        AsmtHelper GetAsmtHelper();
        List<UnlockBase> GetUnlocks();
        int GetValuPerNumberMaxNum(string tableID);
        string GetTextResolve(string textID);
        Meta GetMeta();
        /// <summary>
        /// These three mirror the per-table setup methods of IDataTableBase at the level of the
        /// whole data set.
        /// </summary>
        void SetupSecurity();
        void SetupTableCache();
        void CustomizeTable();
    }

    /// <summary>
    /// Exposes only SetupSecurity, for callers that need nothing else.
    /// </summary>
    public interface ISecureGameData
    {
        void SetupSecurity();
    }

    public interface ITableSOLoader
    {
        /// <summary>
        /// T_SO must be a TableFileSO of T_TABLE, so the asset type has to match the row type.
        /// </summary>
        bool LoadOrCreateTableSO<T_TABLE, T_SO>(GameDataSO gamedata) where T_SO : TableFileSO<T_TABLE>;
    }

    public interface IUnlockState
    {
        int GetCurrZoneForUnlock();
        /// <summary>
        /// Takes a GradeName, whose pinned values make grades comparable by number.
        /// </summary>
        bool IsUnitGradeGotForUnlock(GradeName gradeName);
        int GetEmbassyRegionTotalLevelForUnlock();
        int GetEmbassyRegion1stLevelForUnlock();
        int GetVipLevelForUnlock();
        bool IsShopSubscrActiveForNowUnlock(string subscrId);
    }
}
