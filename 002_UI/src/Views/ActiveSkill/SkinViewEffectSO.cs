using System;
using System.Collections.Generic;
using UnityEngine;
using Views.Config;

namespace Views.ActiveSkill
{
    /// <summary>
    /// Effect IDs of one prefab group, per skin: an effect key maps to the effect ID that a skin
    /// (view ID) uses; a key with no entry for the skin keeps the group's default entry, and a key
    /// with no entry at all is its own effect ID.
    /// </summary>
    [CreateAssetMenu(fileName = "New SkinViewEffectSO", menuName = "ProjectFF/SkinViewEffectSO", order = 2)]
    public class SkinViewEffectSO : AssetSOBase
    {
        [Serializable]
        public class SkinEffect
        {
            public string effectKey;
            /// <summary>Empty for the group's default entry.</summary>
            public string viewID;
            public string effectID;
        }

        public List<SkinEffect> skinEffects = new List<SkinEffect>();

        public static SkinViewEffectSO GetStatic(string prefabGroup)
        {
            return Contexts.Meta.AssetService.GetStaticSO<SkinViewEffectSO>("so", $"Battle/SkinViewEffect/{ prefabGroup }");
        }

        public string GetEffectIDForSkin(string viewID, GameData.JsonObject.UnitActiveSkill.SkinViewEffectType effectType)
        {
            return GetEffectIDForSkin(viewID, effectType.ToString());
        }

        public string GetEffectIDForSkin(string viewID, string effectKey)
        {
            SkinEffect groupDefault = null;
            foreach (var skinEffect in skinEffects)
            {
                if (skinEffect.effectKey != effectKey)
                    continue;
                if (skinEffect.viewID == viewID)
                    return skinEffect.effectID;
                if (string.IsNullOrEmpty(skinEffect.viewID))
                    groupDefault = skinEffect;
            }
            return groupDefault != null ? groupDefault.effectID : effectKey;
        }
    }
}
