/*
 * The unit page of the collection book. Initialize builds the list of unit trees whose rarity is
 * normal, then hands that list and a click callback to the card grid found under the page object.
 * The grid is asked to show its units each time the page opens. Clicking a card asks the info
 * bridge to open that card's unit tree and plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using GameData.JsonObject;

namespace UI.CollectBook
{
    public class UICollectBookUnit : UICollectBook
    {
        private const string PATH_UNIT_RARITY_TREE_POPUP = "VillageLibrary/UnitCollectBookTree";

        private UICollectBookUnitCardSlotGrid m_kSlotGrid;
        private List<UnitTree> m_listThumbnailInfos;

        /// <summary>
        /// Set at the start of Initialize from Contexts.GameData; it is an instance field despite
        /// the prefix.
        /// </summary>
        private Meta.GameDataService s_kGameDataService;

        public UICollectBookUnit(ECollectBookType eType) : base(eType)
        {

        }

        public override void Initialize(GameObject kOwnObject, UICollectBookInfoBridge kInfoBridge)
        {
            s_kGameDataService = Contexts.GameData;
            base.Initialize(kOwnObject, kInfoBridge);

            // Must come before FindUIComponent, because the grid's Initialize receives
            // m_listThumbnailInfos.
            GenerateThumbnialInfos();
            
            FindUIComponent();
        }

        private void GenerateThumbnialInfos()
        {
            List<UnitTree> listTree = s_kGameDataService.GameData.GetList<UnitTree>();
            m_listThumbnailInfos =
                listTree.Where(kTreeInfo => kTreeInfo.Rarity == (int)EUnitBookUnitRarity.RARITY_NORMAL)
                        .ToList();
        }

        private void FindUIComponent()
        {
            Transform kParent = m_kOwnGameObject.transform;
            // Passing true includes inactive children, so the grid is found even while hidden.
            m_kSlotGrid = kParent.GetComponentInChildren<UICollectBookUnitCardSlotGrid>(true);
            m_kSlotGrid.Initialize(m_listThumbnailInfos, OnClickUnitCard);
        }

        private void ShowUnitRarityTree()
        {
            m_kSlotGrid.ShowUnits();
        }

        public override void OpenContent()
        {
            base.OpenContent();
            // The grid is asked to show its units on every open, not only the first.
            ShowUnitRarityTree();
        }

        public override void CloseContent()
        {
            base.CloseContent();
        }

        private void OnClickUnitCard(UICollectBookUnitCard kUnitCard)
        {
            m_kInfoBridge.ExecuteOpenUnitTreeCollectBook(kUnitCard.UnitTreeInfo);
            Controllers.AudioController.PlaySFX("UI_CHARACTER_POPUP", false);
        }

        public override void Destroy()
        {
            base.Destroy();
            // Destroy must follow Initialize; the list is null before that.
            m_listThumbnailInfos.Clear();
            m_listThumbnailInfos = null;

            m_kSlotGrid = null;

            s_kGameDataService = null;
        }
    }
}
