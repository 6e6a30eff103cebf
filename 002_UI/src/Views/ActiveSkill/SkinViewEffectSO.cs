using System;
using System.Collections.Generic;
using UnityEngine;
using Views.Config;

namespace Views.ActiveSkill
{
    /// <summary>
    /// The effect prefab IDs of one prefab group's skills, per skin: an entry names a skin (view ID), an effect key
    /// and the prefab ID for them. A skin without its own entry for a key uses the group's default (empty view ID).
    /// </summary>
    public class SkinViewEffectSO : AssetSOBase
    {
        [Serializable]
        public class Entry
        {
            public string viewID;
            public string key;
            public string effectID;
        }

        public List<Entry> entries = new List<Entry>();

        /// <summary>The asset of a prefab group.</summary>
        public static SkinViewEffectSO GetStatic(string prefabGroup)
        {
            return Contexts.Meta.AssetService.GetStaticSO<SkinViewEffectSO>(WhichAsset.so, $"Battle/SkinViewEffect/{prefabGroup}");
        }

        /// <summary>The effect ID of a key for a skin (the group's default entry when the skin has none, else the key itself).</summary>
        public string GetEffectIDForSkin(string viewID, string key)
        {
            Entry fallback = null;
            foreach (var entry in entries)
            {
                if (entry.key != key) continue;
                if (entry.viewID == viewID) return entry.effectID;
                if (string.IsNullOrEmpty(entry.viewID)) fallback = entry;
            }
            return fallback != null ? fallback.effectID : key;
        }
    }
}
