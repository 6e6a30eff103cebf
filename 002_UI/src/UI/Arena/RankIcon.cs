/*
 * Shows a rank badge. Each OnSetRankEvent destroys the previous icon and instantiates the Rank1,
 * Rank2, Rank3 or RankDefault prefab as a child.
 */
using Meta;
using System.Collections;
using UI.EntryBattleTab.Arena;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace UI.Arena
{
    public class RankIcon : MonoBehaviour
    {
        public IUnityAssetService AssetService;

        GameObject _icon;

        void Awake()
        {
            AssetService = Contexts.Meta.AssetService;
        }

        public void OnSetRankEvent(int value)
        {
            SetRank(value);
        }

        /// <summary>
        /// Example: 2 loads Rank2, while 0, 4 or any negative value loads RankDefault.
        /// </summary>
        void SetRank(int value)
        {
            if(_icon != null)
            {
                Destroy(_icon);
            }
            switch (value)
            {
                case 1:
                    StartCoroutine(SetRankIconAsync("Arena/RankIcon/Rank1"));
                    break;
                case 2:
                    StartCoroutine(SetRankIconAsync("Arena/RankIcon/Rank2"));
                    break;
                case 3:
                    StartCoroutine(SetRankIconAsync("Arena/RankIcon/Rank3"));
                    break;
                default:
                    StartCoroutine(SetRankIconAsync("Arena/RankIcon/RankDefault"));
                    break;
            }
        }

        /// <summary>
        /// Nothing is yielded before the work, so loading and instantiation finish inside
        /// StartCoroutine, and _icon is set before SetRank returns. StartCoroutine needs this
        /// object to be active.
        /// </summary>
        IEnumerator SetRankIconAsync(string iconPrefabPath)
        {
            var prefab = AssetService.LoadAssetPrefabUI(iconPrefabPath);
            _icon = prefab.CreateInst(transform);
            yield break;
        }
    }
}
