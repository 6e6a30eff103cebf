/*
 * Shows a tier badge. Each OnSetTierEvent destroys the previous icon, looks up ArenaTier data by
 * the given id, and instantiates that tier's iconPrefabPath prefab as a child.
 */
using GameData.JsonObject;
using Meta;
using System.Collections;
using UI.EntryBattleTab.Arena;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace UI.Arena
{
    public class TierIcon : MonoBehaviour
    {
        public IUnityAssetService AssetService;

        GameObject _icon;

        void Awake()
        {
            AssetService = Contexts.Meta.AssetService;
        }

        public void OnSetTierEvent(string value)
        {
            SetTier(value);
        }

        void SetTier(string value)
        {
            if (_icon != null)
            {
                Destroy(_icon);
            }
           var tierData = Contexts.Meta.GD.Get<ArenaTier>(value);
           StartCoroutine(SetTierIconAsync(tierData.iconPrefabPath));
        }

        /// <summary>
        /// Nothing is yielded first, so the icon exists as soon as StartCoroutine returns.
        /// </summary>
        IEnumerator SetTierIconAsync(string iconPrefabPath)
        {
            var prefab = AssetService.LoadAssetPrefabUI(iconPrefabPath);
            _icon = prefab.CreateInst(transform);
            yield break;
        }
    }
}
