/*
 * Works out which asset bundles a battle needs, loads only those not yet loaded, and can unload
 * loaded bundles the new battle does not use. PrepareBattleResources gathers unit prefab bundles,
 * their listed dependencies, unit effect bundles and background bundles, then compares them with
 * the loaded set. PreloadBattleResources loads what remains, registers the effect prefab groups,
 * and then calls the ready callback. Awake must run first, because it builds the loaded set and
 * the effect lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Battle;
using static Battle.LogicService;
using UnityEngine;
using GameData.JsonObject;
using Meta;
using Sirenix.Utilities;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace Controllers
{
    public class BattleResourceManager : MonoBehaviour
    {
        /// <summary>
        /// Shared by both methods. Names are added before the asynchronous load finishes, so a name
        /// here may still be loading.
        /// </summary>
        private HashSet<string> _loadedABNames; // ab包名
        private Dictionary<string, string> _effABPathPrefabGroupDic; // 特效ab路径, 对应的prefab.prefabGroup
        
        void Awake()
        {
            FF.GameInst.BattleResourceManager = this;
            
            _loadedABNames = new HashSet<string>();
            
            // Rows with an empty effABPath are skipped. Grouping keeps only the first row's
            // prefabGroup for a shared path, so ToDictionary never sees a duplicate key.
            _effABPathPrefabGroupDic = Contexts.GameData.GetTable<UnitPrefab>().GetRows()
                .Where(gdUnitPrefab => !string.IsNullOrEmpty(gdUnitPrefab.effABPath))
                .GroupBy(gdUnitPrefab => gdUnitPrefab.effABPath)
                .ToDictionary(group => group.Key, group => group.First().prefabGroup);
        }

        void OnDestroy()
        {
            _loadedABNames.Clear();
            _loadedABNames = null;
            
            _effABPathPrefabGroupDic.Clear();
            _effABPathPrefabGroupDic = null;
        }

        public void PrepareBattleResources(IEnumerable<string> unitIDs, IEnumerable<string> bgIDs,
            ResourceReady resourceReady, bool unloadPreviousABs = true)
        {
            // 收集依赖资源
            HashSet<string> preloadABNames = new HashSet<string>();
            Dictionary<string, UnitPrefab> unitPrefabs = new Dictionary<string, UnitPrefab>();
            // This query is deferred and is enumerated twice, by the loop and by the effect
            // grouping below, so GetUnit runs twice for each ID.
            IEnumerable<Unit> gdUnits = unitIDs.Select(unitID => Contexts.GameData.GetUnit(unitID));
            
            foreach (var gdUnit in gdUnits)
            {
                string gdUnitPrefabAbPath = gdUnit.UnitPrefab.abPath;
                preloadABNames.Add(gdUnitPrefabAbPath);
                
                // A prefab with no dependency row gets null here, and only its own bundle is
                // queued.
                var gdUnitPrefabABDep = Contexts.GameData.Get<UnitPrefabABDep>(gdUnit.UnitPrefab.abPath);
                if (gdUnitPrefabABDep != null)
                {
                    preloadABNames.AddRange(gdUnitPrefabABDep.abDep);
                }
            }

            // 单位特效
            unitPrefabs = gdUnits.Select(gdUnit => gdUnit.UnitPrefab)
                .Where(gdUnitPrefabGroup => !string.IsNullOrEmpty(gdUnitPrefabGroup.effABPath))
                .GroupBy(gdUnitPrefabGroup => gdUnitPrefabGroup.effABPath)
                .ToDictionary(group => group.Key, group => group.First());
            
            preloadABNames.AddRange(unitPrefabs.Keys);
            
            if (bgIDs.Any())
            {
                var backgroundAbPaths = bgIDs.Select(bgID => Contexts.GameData.Get<Background>(bgID).abPath);
                preloadABNames.AddRange(backgroundAbPaths);
            }

            // This copy of everything the battle needs is taken before already-loaded names are
            // removed, so bundles that are still needed stay out of the unload set.
            var shouldNotUnloadAbNames = new HashSet<string>(preloadABNames);

            // 过滤已经加载过的ab包名
            preloadABNames.ExceptWith(_loadedABNames);

            // 卸载之前释放的资源
            if (unloadPreviousABs)
            {
                // Example: loaded {a,b} and needed {b,c} give unload {a}, keep {b} and load {c}.
                var shouldUnloadABs = new HashSet<string>(_loadedABNames);
                shouldUnloadABs.ExceptWith(shouldNotUnloadAbNames);
                
                _loadedABNames.ExceptWith(shouldUnloadABs);

                if (shouldUnloadABs.Any())
                {
                    // Loading starts only from the unload completion callback, so new bundles are
                    // requested after the old ones are released.
                    Contexts.Meta.AssetService.CallUnloadAssetBundle(shouldUnloadABs.ToList(),
                        () => { PreloadBattleResources(preloadABNames, resourceReady); });
                }
                else
                {
                    PreloadBattleResources(preloadABNames, resourceReady);
                }
            }
            else
            {
                PreloadBattleResources(preloadABNames, resourceReady);
            }
        }

        private void
            PreloadBattleResources(HashSet<string> preloadABNames,
                ResourceReady resourceReady)
        {
            // When nothing new is needed, the callback runs synchronously, before
            // PrepareBattleResources returns.
            if (!preloadABNames.Any())
            {
                resourceReady();
                return;
            }
            
            _loadedABNames.AddRange(preloadABNames);

            Contexts.Meta.AssetService.CallLoadAssetBundle(preloadABNames, () =>
            {
                Contexts.Meta.AssetService.StartLoadAllAssetsInABs(preloadABNames, 
                    (cur, total) =>
                    {
                        
                    }, 
                    () =>
                    {
                        Dictionary<string, IEnumerable<string>> loadedABNamesWithPrefabGroup = new Dictionary<string, IEnumerable<string>>();
                        // This walks every loaded bundle, not only the new ones, so the effect
                        // table passed on covers everything still loaded.
                        foreach (string loadedABName in _loadedABNames)
                        {
                            if (_effABPathPrefabGroupDic.ContainsKey(loadedABName))
                            {
                                string prefabGroupKey = _effABPathPrefabGroupDic[loadedABName];
                                string[] assetNamesInAB = Contexts.Meta.AssetService.GetAllAssetNamesInAB(loadedABName);
                                // Keys are the lowercased prefabGroup. Add throws if two loaded
                                // effect bundles map to the same key.
                                loadedABNamesWithPrefabGroup.Add(prefabGroupKey.ToLower(), assetNamesInAB); 
                            }
                        }
                        
                        Contexts.Meta.ViewConstantService.SetupEffPrefabSODicNew(loadedABNamesWithPrefabGroup);
                        
                        resourceReady();
                    });
            }, (cur, total) =>
            {
            });
            
        }
    }
}
