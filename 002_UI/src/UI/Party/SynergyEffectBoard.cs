/*
 * Shows one cell per synergy found among the party members, with the member count set against the
 * first effect's threshold. Init first returns every shown cell to a cache keyed by synergy id and
 * then counts the synergies. For each one it takes a cell back from the cache or builds one from a
 * prefab. The board hides itself when no synergy is counted.
 */
using System.Collections.Generic;
using System.Linq;
using GameData.JsonObject;
using UnityEngine;

namespace UI.Party
{
    public class SynergyEffectBoard : MonoBehaviour
    {
        /// <summary>
        /// Hidden cells waiting for reuse, one per synergy id. A cell leaves the cache while it is
        /// shown and comes back through ReturnSynergyEffectCell.
        /// </summary>
        private Dictionary<string, SynergyEffectCell> _synergyEffectCellCache;
        
        private List<SynergyEffectCell> _synergyEffectCells;

        public void Init(List<int> memberEids)
        {
            if (_synergyEffectCellCache == null)
            {
                _synergyEffectCellCache = new Dictionary<string, SynergyEffectCell>();
            }

            if (_synergyEffectCells == null)
            {
                _synergyEffectCells = new List<SynergyEffectCell>();
            }
            
            // Every shown cell goes back to the cache before the list is cleared. A synergy that
            // drops out therefore stays hidden rather than being destroyed.
            foreach (var cacheCell in _synergyEffectCells)
            {
                ReturnSynergyEffectCell(cacheCell);
            }
            _synergyEffectCells.Clear();
            
            // Negative ids are skipped before lookup, and ids with no entity are skipped in the
            // loop below.
            var partyWEs = memberEids.Where(eid => eid >= 0).Select(eid => Contexts.World.GetEntityWithId(eid));
            
            var synerygyCounts = new Dictionary<string, int>();
            foreach (var partyWE in partyWEs)
            {
                if (partyWE != null)
                {
                    var gdUnit = partyWE.worldGDUnit.GDUnit;
                    // Only units with at least two synergy ids are counted, keyed by the id at
                    // index 1. Members whose index-1 ids are A, A and B give A a count of 2 and B
                    // a count of 1.
                    if (gdUnit.synergyIDs_s.Count >= 2)
                    {
                        var type0SynergyID = gdUnit.synergyIDs_s[1];
                        if (synerygyCounts.ContainsKey(type0SynergyID))
                        {
                            synerygyCounts[type0SynergyID] += 1;
                        }
                        else
                        {
                            synerygyCounts[type0SynergyID] = 1;
                        }
                    }
                }
            }
            
            foreach (var synergyEffect in synerygyCounts)
            {
                var synergyID = synergyEffect.Key;
                var gdSynergy = Contexts.GameData.Get<Synergy>(synergyID);
                var synergyEffectCell = GetSynergyEffectCell(synergyID);
                // The shown maximum is count_s of the first SynergyEffects entry, so a count of 2
                // against a threshold of 3 reads 2/3.
                synergyEffectCell.SetCount(synergyEffect.Value, gdSynergy.SynergyEffects[0].count_s);
                _synergyEffectCells.Add(synergyEffectCell);
            }
            gameObject.SetActive(_synergyEffectCells.Count > 0);
        }

        public void ReturnSynergyEffectCell(SynergyEffectCell cell)
        {
            cell.gameObject.SetActive(false);
            _synergyEffectCellCache[cell.GetSynergyID()] = cell;
        }

        public SynergyEffectCell GetSynergyEffectCell(string synergyID)
        {
            if (_synergyEffectCellCache.ContainsKey(synergyID))
            {
                var len = _synergyEffectCellCache[synergyID];
                _synergyEffectCellCache.Remove(synergyID);
                len.gameObject.SetActive(true);
                return len;
            }
            
            var loadAssetPrefabUI = Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/Talent/SynergyEffectCell");
            if (loadAssetPrefabUI != null)
            {
                var resInst = loadAssetPrefabUI.CreateInst(transform, false);
                var synergyEffectCell = resInst.GetComponent<SynergyEffectCell>();
                synergyEffectCell.Init(synergyID);
        
                return synergyEffectCell;
            }

            // Returns null when the prefab cannot be loaded.
            return null;
            
        }
    }
}
