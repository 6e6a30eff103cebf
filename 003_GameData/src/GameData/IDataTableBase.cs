/*
 * Contract for one data table: row listing, security and cache setup, customising, test-data
 * removal and loading from a table asset.
 */
using GameData.JsonObject;
using System.Collections.Generic;

namespace GameData
{
    public interface IDataTableBase
    {
        IEnumerable<Base> GetBaseRows();
        void SetupDataTableSecurity();
        void SetupDataTableCache();
        void CustomizeDataTable(IGameData gameData);
        void ClearTestData();
        bool LoadFromTableSO(ITableSOLoader loader, GameDataSO gamedata);
    }
}
