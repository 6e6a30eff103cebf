/*
 * Shows a row of synergy icons as children of this object and reuses icon instances through a
 * cache keyed by synergy ID. Init must run before Add or Exists because it creates both lists.
 * Later calls to Init hide every shown icon and move it into the cache. Add takes an icon for the
 * ID from the cache, or on a miss instantiates the synergy's prefab, then shows it as the last
 * child.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public class SynergyIconList : MonoBehaviour
    {
        private List<KeyValuePair<string, GameObject>> _iconCache;
        private List<KeyValuePair<string, GameObject>> _icons;

        public void Init()
        {
            if (_iconCache == null)
            {
                _iconCache = new List<KeyValuePair<string, GameObject>>();
            }

            if (_icons == null)
            {
                _icons = new List<KeyValuePair<string, GameObject>>();
            }
            else
            {
                foreach(var iconPair in _icons)
                {
                    GameObject icon = iconPair.Value;
                    icon.SetActive(false);
                    ReturnIcon(iconPair);
                }
                _icons.Clear();
            }
        }

        private KeyValuePair<string, GameObject> GetIcon(string synergyID)
        {
            // Takes the first cached icon with this ID and removes it from the cache, so one
            // instance is never handed out twice. Adding the same ID twice with only one cached
            // instance creates a second one.
            var cacheIndex = _iconCache.FindIndex(item => item.Key == synergyID);
            if(cacheIndex < 0)
            {
                var synergy = Contexts.GameData.Get< GameData.JsonObject.Synergy > (synergyID);
                GameObject go = Contexts.Meta.AssetService
                    .LoadAssetPrefabUI(synergy.iconPrefabPath)
                    .CreateInst(this.transform, false);
                // New instances start hidden; Add shows them only after placing them.
                go.SetActive(false);
                return new KeyValuePair<string, GameObject>(synergyID, go);
            }
            else
            {
                var getIcon = _iconCache[cacheIndex];
                _iconCache.RemoveAt(cacheIndex);
                return getIcon;
            }
        }

        private void ReturnIcon(KeyValuePair<string, GameObject> icon)
        {
            icon.Value.SetActive(false);
            _iconCache.Add(icon);
        }

        public bool Exists(string synergyID)
        {
            // Only icons currently shown count here, not the ones waiting in the cache.
            return _icons.Exists(item => item.Key == synergyID);
        }

        public void Add(string synergyID)
        {
            var iconPair = GetIcon(synergyID);
            var icon = iconPair.Value;
            icon.transform.SetParent(this.transform);
            // Moving to the last sibling keeps the on-screen order equal to the call order,
            // including for icons reused from the cache.
            icon.transform.SetAsLastSibling();
            icon.SetActive(true);
            _icons.Add(iconPair);
        }

        public void Add(List<string> synergyIDs)
        {
            // Every entry is shown, in list order.
            foreach(var synergyID in synergyIDs)
            {
                Add(synergyID);
            }
        }
    }
}
