/*
 * Pools IdleStackEffect instances created from one lobby effect prefab, and adds the
 * IdleStackEffect component when the prefab lacks it. Returned effects get no cleanup and a null
 * key.
 */
using Meta;
using UnityEngine;
using Utilities;

namespace UI.Icons
{
    public class IdleStackEffectPool : GameObjectPool<string, IdleStackEffect>
    {
        public static new IdleStackEffectPool Instance { get { return BaseInstance as IdleStackEffectPool; } }

        protected override IdleStackEffect Create(string assetImagePath, Transform newParent = null, bool worldPositionStays = false)
        {
            // The prefab path is fixed, so every key yields the same effect; assetImagePath
            // appears only in the error message.
            PrefabAsset prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefabUI("MainLobby/FX_AutoHuntingRewardGold");
            if (prefabAsset == null)
                throw new FFException("prefab " + "UIImage/IconImage/" + assetImagePath + " not found.");

            var go = prefabAsset.CreateInst(newParent ? newParent : transform, worldPositionStays);
            var component = go.GetComponent<IdleStackEffect>();
            if (!component)
                go.AddComponent<IdleStackEffect>();
            return go.GetComponent<IdleStackEffect>();
        }

        protected override string PreReturn(IdleStackEffect iconImage)
        {
            return null;
        }
    }
}
