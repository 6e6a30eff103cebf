/*
 * Relic collect-book page. On Initialize it loads every Relic and RelicSet from game data, indexes
 * the sets by id, and hands the relic list plus a click handler to the card grid found under the
 * page root. Opening the page makes the grid rebuild its visible cards. Clicking a card opens a
 * detail popup filled with that relic and its set.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData.JsonObject;
using UI.CollectBook;
using UI.Museum;
using FF;

namespace UI.CollectBook
{
    public class UICollectBookRelic : UICollectBook
    {
        const string PATH_RELIC_CARD_DETAIL_INFO_POPUP  = "VillageLibrary/RelicCollectBookCardDetail";

        private List<Relic>                     m_listRelicInfos    = null;
        private Dictionary<string, RelicSet>    m_dicRelicSetInfos  = null;
        private UICollectBookRelicCardSlotGrid  m_kSlotGrid = null;

        public UICollectBookRelic(ECollectBookType eType) : base(eType)
        {
            m_listRelicInfos    = new List<Relic>();
            m_dicRelicSetInfos  = new Dictionary<string, RelicSet>();
        }

        /// <summary>
        /// Order matters: base.Initialize sets the root object that FindUIComponent searches, and
        /// GenerateRelicData must fill the relic list before the grid receives it.
        /// </summary>
        public override void Initialize(GameObject kOwnObject, UICollectBookInfoBridge kInfoBridge)
        {
            base.Initialize(kOwnObject, kInfoBridge);
            GenerateRelicData();
            FindUIComponent();
        }

        private void GenerateRelicData()
        {
            IGameData kGameData = Contexts.GameData.GameData;
            List<RelicSet> listRelicSets = null;
            int nCount = 0;
            RelicSet kRelicSet = null;

            // Replaces the empty list made in the constructor with the one game data returns.
            m_listRelicInfos = kGameData.GetList<Relic>();

            listRelicSets   = kGameData.GetList<RelicSet>();
            nCount          = listRelicSets.Count;
            for (int i = 0; i < nCount; ++i)
            {
                kRelicSet = listRelicSets[i];
                // Add throws if two sets share an id.
                m_dicRelicSetInfos.Add(kRelicSet.id, kRelicSet);
            }
        }

        private void FindUIComponent()
        {
            Transform kTransform = m_kOwnGameObject.transform;
            // Passing true also finds the grid when it sits on an inactive child.
            m_kSlotGrid = kTransform.GetComponentInChildren<UICollectBookRelicCardSlotGrid>(true);

            m_kSlotGrid.Initialize(m_listRelicInfos, OnClickItemCard);
        }

        private void ShowRelicCards()
        {
            m_kSlotGrid.ShowRelicCards();
        }

        public override void OpenContent()
        {
            base.OpenContent();

            ShowRelicCards();
        }

        private void OnClickItemCard(RelicCard kClickedCard)
        {
            UIOpener.OpenMenuUI(PATH_RELIC_CARD_DETAIL_INFO_POPUP, (GameObject go)=>
            {
                UICollectBookRelicDetailInfoPopup kRelicInfoPopup = go.GetComponent<UICollectBookRelicDetailInfoPopup>();
                Relic kRelicInfo = kClickedCard.RelicInfo;
                // The popup is filled in the open callback; a relic whose setID_s has no loaded
                // set throws KeyNotFoundException here.
                RelicSet kRelicSet = m_dicRelicSetInfos[kRelicInfo.setID_s];
                kRelicInfoPopup.Initialize(kRelicInfo, kRelicSet);
            }
            );
        }

        public override void Destroy()
        {
            base.Destroy();
            m_kSlotGrid     = null;

            for(int i = 0; i < m_listRelicInfos.Count; ++i)
            {
                m_listRelicInfos[i] = null;
            }
            m_listRelicInfos.Clear();
            m_listRelicInfos = null;
        }
    }
}
