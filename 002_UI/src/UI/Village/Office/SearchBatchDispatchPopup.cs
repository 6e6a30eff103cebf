/*
 * Proposes units for every search the tab panel found ready to dispatch, then sends them all in
 * one request. Init gives each search main ID its own units from the player's roster, taken in
 * list order, and stores them in _allUnits. It then creates one pooled row for each search that
 * received at least one unit. The bundle dispatch button first asks listeners whether the day has
 * rolled over, and closes the popup if it has. Otherwise RunBundleDispatch sends the stored
 * assignments and closes on success or on an INVALID_DAY failure.
 */
using System.Collections.Generic;
using System.Linq;
using ButtonComponents;
using CodeStage.AntiCheat.ObscuredTypes;
using FF;
using FF.Events;
using FF.Param;
using FF.Res;
using GameData;
using GameData.JsonObject;
using UI.Asset;
using UI.ButtonComponents;

namespace UI.Village.Office
{
    using OfficeBeginSearch = FF.Param.OfficeBeginSearch;
    using Unit = GameData.JsonObject.Unit;
    using DarkableButtonComponents = global::ButtonComponents.DarkableButtonComponents;
    public class SearchBatchDispatchPopup : MenuUI
    {
        public UnityEngine.Transform Content;
        
        public DarkableButton BundleDispatchButton;

        public UnityEngine.GameObject Empty;

        /// <summary>
        /// ClearSearchListRows replaces this with a new list, so it is non-null after the first
        /// Init or CleanUp.
        /// </summary>
        private List<ObjectFromSPA> searchListRows;
        
        private List<string> _mainIDs;
        /// <summary>
        /// A key exists only for a search that received units, and a unit sits under one key at
        /// most because Init removes it from the shared pool once it is assigned.
        /// </summary>
        private Dictionary<string, List<WorldEntity>> _allUnits = new Dictionary<string, List<WorldEntity>>();
        
        public override void Close()
        {
            TriggerCloseEvent();
        }

        public void Init(List<string> mainIDs)
        {
            CleanUp();

            _mainIDs = mainIDs;
            
            var useUnits = Contexts.WorldUnitHelperService.GetPlayerUnits();
            // Working copy of the roster; units given to one search are removed here so later
            // searches cannot pick them.
            var allUeidList = new List<WorldEntity>();
            foreach (var unit in useUnits)
            {
                allUeidList.Add(unit);
            }
            
            foreach (var id in _mainIDs)
            {
                var searchMain = Contexts.GameData.Get<SearchMain>(id);
                
                // Earlier IDs get first pick, so when two searches want the same top unit, the one
                // listed first receives it.
                var unitList =  SearchBatchDispatchUnits(searchMain.Region, searchMain.subPageID, allUeidList);
                if (unitList.Count > 0)
                {
                    unitList.ForEach(unit =>
                    {
                        allUeidList.Remove(unit);
                    });
                    _allUnits.Add(id, unitList);
                }
            }

            // Counts the rows created; Empty is shown only when the count stays zero.
            int emptyCnt = 0;
            foreach (var id in _mainIDs)
            {
                if (_allUnits.ContainsKey(id))
                {
                    var searchMain = Contexts.GameData.Get<SearchMain>(id);
                    
                    var data = _allUnits[id];
                    var obj = SPAPool.GetUI("ui_villageoffice", $"SearchBatchDispatchRow", Content, false);
                    obj.gameObject.SetActive(true);
                    obj.GetComponent<SearchBatchDispatchRow>().Init(id, data);
                    
                    searchListRows.Add(obj);
                    emptyCnt++;
                }
            }
            
            UpdateBundleDispatchButton();
            Empty.SetActive(emptyCnt == 0);
        }

        /// <summary>
        /// Filters out units already used by an office search, and units from another region unless
        /// region is ALL. It then sorts the rest and keeps at most subPage.unitCount units, no two
        /// sharing family_s.
        /// </summary>
        private List<WorldEntity> SearchBatchDispatchUnits(GameEnums.Region region, string subPageID, List<WorldEntity> unitEntitys)
        {
            var unitList = unitEntitys;
            // LINQ ordering is stable, so the second OrderByDescending ranks by rarity and keeps
            // follow level as the tie-breaker. ToList makes a new list, so removals below leave
            // unitEntitys untouched.
            unitList = unitList.Where(unit => !Contexts.World.CheckUsedOfficeSearchUnitID(unit.worldGDUnit.GDUnit.id) && (region == GameEnums.Region.ALL || unit.worldGDUnit.GDUnit.Region == region)).OrderByDescending(entity => entity.worldUnitFollowLevel.Value).OrderByDescending(entity => GetUnit(entity).Rarity).ToList();
            var subPage = Contexts.GameData.Get<SearchSub>(subPageID);

            // Each slot keeps the unit at its position, drops every other unit of that family and
            // reinserts the kept unit in place. Example with unitCount 2 and [A(f1), B(f1),
            // C(f2)]: slot 0 removes A and B and reinserts A, giving [A, C]; slot 1 keeps C.
            for (int index = 0; index < subPage.unitCount; index++)
            {
                if (unitList.Count > index)
                {
                    var removeUnit = unitList[index];
                    
                    var familyName = removeUnit.worldGDUnit.GDUnit.family_s;
                    foreach (var member in unitList.Where(entity => familyName == entity.worldGDUnit.GDUnit.family_s).ToList())
                    {
                        unitList.Remove(member);
                    }

                    unitList.Insert(index, removeUnit);
                }
            }
            
            // A list already within the slot count is returned as is, possibly empty.
            if (subPage.unitCount < unitList.Count)
            {
                unitList = unitList.GetRange(0, subPage.unitCount);
            }

            return unitList;
        }

        private Unit GetUnit(WorldEntity unitEntity)
        {
            return unitEntity.worldGDUnit.GDUnit;
        }

        protected override void OnDestroy()
        {
            CleanUp();
        }
        
        public void CleanUp()
        {
            ClearSearchListRows();
        }

        private void ClearSearchListRows()
        {
            if (searchListRows != null)
            {
                searchListRows.ForEach(row =>
                {
                    SPAPool.Return(ref row);
                });
            }

            searchListRows = new List<ObjectFromSPA>();
        }

        public void OnClickBundleDispatchButton()
        {
            // True means the day changed and the proposed assignments are stale, so the popup
            // closes without sending anything.
            GameInst.EventManager.TriggerEvent<IOfficeSearchRefreshEventHandler>((handler, data) =>
            {
                if (handler.SearchRefreshEvent())
                {
                    Close();
                    return;
                }
                RunBundleDispatch();
            });
        }

        private void RunBundleDispatch()
        {
            // With no rows, no search received units, so a toast shows instead of a request being
            // sent.
            if (searchListRows.Count <= 0)
            {
                UIOpener.OpenToastMessage("Office_SYS_String_21");
                return;
            }
            
            var infos = new List<OfficeBeginSearch.Info>();
            var mainIDs = new List<string>();
            // mainIDs mirrors the request entries so that exactly those rows can play their
            // dispatch effect afterwards.
            foreach (var id in _mainIDs)
            {
                if (_allUnits.ContainsKey(id))
                {
                    var info = new OfficeBeginSearch.Info()
                    {
	                    mainID = id,
                        unitGuids = GetUnitIDs(id)
                    };
                    infos.Add(info);
                    mainIDs.Add(id);
                }
            }
            
            // Any failure string other than INVALID_DAY leaves the popup open with nothing
            // refreshed.
            Contexts.World.CallOfficeBeginSearch(Contexts.Start.GetCurrEpochDay(), infos, success =>
            {
                GameInst.EventManager.TriggerEvent<IOfficeSearchButtonRefreshEventHandler>((handler, data) =>
                {
                    handler.OnButtonRefreshEvent(mainIDs);
                });

                Close();
            }, fail =>
            {
                if (fail == "INVALID_DAY")
                {
                    GameInst.EventManager.TriggerEvent<IOfficeSearchButtonRefreshEventHandler>((handler, data) =>
                    {
                        handler.OnButtonRefreshEvent(mainIDs);
                    });

                    Close();
                }
            });
        }

        /// <summary>
        /// Entities with a non-positive id are skipped; each remaining one is looked up again by id
        /// to read its unit GUID.
        /// </summary>
        private List<string> GetUnitIDs(string mainID)
        {
            var list = new List<string>();
            
            var data = _allUnits[mainID];

            foreach (var worldRow in data)
            {
                int id = worldRow.id.Value;
                if (id > 0)
                {
                    var entityToRemove = Contexts.World.GetEntityWithId(id);
                    list.Add(entityToRemove.worldUnitGuid.Value); 
                }
            }
            
            return list;
        }

        private void UpdateBundleDispatchButton()
        {
            BundleDispatchButton.SetButtonState(0 < searchListRows.Count ? DarkableButtonComponents.ButtonState.Lit : DarkableButtonComponents.ButtonState.Dark);
        }
    }
}
