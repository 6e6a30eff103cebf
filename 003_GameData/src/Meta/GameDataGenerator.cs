using System.Threading.Tasks;
using GameData;
using GameData.JsonObject;
using UnityEngine;

namespace Meta
{
    /// <summary>
    /// Builds one data table from its JSON file ({"table": ..., "rows": [...]}) and adds it to the
    /// game data, then offers it to the table asset loader. Security, caches and customization are
    /// left to GameDataService.SetupCache, which runs them once over all tables.
    /// </summary>
    public class GameDataGenerator<T_SERVICE, T_TABLE>
        where T_SERVICE : GameDataService
        where T_TABLE : Base
    {
        private readonly T_SERVICE _service;
        private readonly FileBundle.FileObj _fileObj;

        public GameDataGenerator(T_SERVICE service, FileBundle.FileObj fileObj)
        {
            _service = service;
            _fileObj = fileObj;
        }

        /// <summary>
        /// gamedata null adds the table to the service's own game data.
        /// </summary>
        public Task Generate(GameDataSO gamedata, ITableSOLoader loader)
        {
            var target = gamedata ?? (GameDataSO)_service.GameData;
            return Task.Run(() =>
            {
                var tableFile = JsonUtility.FromJson<TableFile<T_TABLE>>(_fileObj.jsonstr);
                var dataTable = target.AddTable(target, typeof(T_TABLE), tableFile);
                if (loader != null)
                    dataTable.LoadFromTableSO(loader, target);
            });
        }
    }
}
