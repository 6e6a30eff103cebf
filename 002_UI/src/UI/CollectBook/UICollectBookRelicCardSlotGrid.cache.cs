/*
 * Virtualized scrolling grid for relic cards. Initialize preloads one icon thumbnail per relic,
 * index-aligned with the relic list, and a pool of card slots. Whenever the grid's RectTransform
 * changes, UpdateContent works out which slot indices are visible. It returns slots outside that
 * range to the pool and takes slots from the pool for newly visible indices, pairing each with its
 * relic data and thumbnail. ShowRelicCards resets the scroll and rebuilds from scratch, and the
 * pool hands thumbnails back through ReturnThumbnailObject.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UI.Museum;
using UnityEngine.UI;

namespace UI.CollectBook
{

    public class UICollectBookRelicCardSlotGrid : ItemCardSlotGrid
    {
        UIRelicCardSlotPool             m_kCardSlotPool         = null;
        List<GameData.JsonObject.Relic> m_listRelicInfos        = null;
        /// <summary>
        /// Slots currently on screen, in no particular order; each carries its relic index in
        /// SlotIndex.
        /// </summary>
        List<RelicCardSlot>             m_listViewingCells      = null;
        /// <summary>
        /// Thumbnail i belongs to relic i; each is created once and reused by whichever slot shows
        /// that index.
        /// </summary>
        List<GameObject>                m_listThumnailObjects   = null;

        /// <summary>
        /// Number of slots the grid lays out, set to the full relic count.
        /// </summary>
        int             m_nCurrentShowMaxCount          = 0;

        Transform       m_kRelicCardThumnailParent      = null;

        [SerializeField]
        ScrollRect      m_kScrollRect                  = null;

        //---------------------------------------------------------------------
        void Awake()
        {
            SlotGrid.localPosition = Vector3.zero;
            m_kTransform = transform;
        }

        //---------------------------------------------------------------------
        public void Initialize(
            List<GameData.JsonObject.Relic>     listRelicInfos,
            Action<RelicCard>                   funcOnClickItemCard)
        {
            m_listRelicInfos    = listRelicInfos;

            m_kCardSlotPool = new UIRelicCardSlotPool(ItemCardSlotPrefab, ItemCardPrefab);
            m_listViewingCells      = new List<RelicCardSlot>();
            m_listThumnailObjects   = new List<GameObject>();

            m_nCurrentShowMaxCount = m_listRelicInfos.Count;
            // The pool pre-creates 20 slots and uses listRelicInfos[0] as default data, so an
            // empty relic list throws here.
            m_kCardSlotPool.Initialize(
                20, 
                transform, 
                ItemCardSlotScale, 
                listRelicInfos[0], 
                funcOnClickItemCard, 
                this.ReturnThumbnailObject);

            CreateRelicThumbnailParentObject();
            CreateRelicThumbnail();
        }

        private void CreateRelicThumbnailParentObject()
        {
            // Thumbnails not in use are parked under their own holder object, parented to the
            // scroll rect.
            m_kRelicCardThumnailParent = new GameObject("RelicCardThumnails").transform;
            m_kRelicCardThumnailParent.parent = m_kScrollRect.transform;
            m_kRelicCardThumnailParent.transform.localPosition  = Vector3.zero;
            m_kRelicCardThumnailParent.transform.localScale     = Vector3.one;
        }

        private void CreateRelicThumbnail()
        {
            int nCount = m_listRelicInfos.Count;
            GameData.JsonObject.Relic kRelicInfo = null;
            for (int i = 0; i < nCount; ++i)
            {
                kRelicInfo = m_listRelicInfos[i];
                // One prefab instance per relic is created here, up front, so scrolling never
                // loads assets.
                var gameObject = Contexts.Meta.AssetService
                    .LoadAssetPrefab("ui", "UIImage/" + kRelicInfo.iconPrefabPath)
                    .CreateInst(m_kRelicCardThumnailParent, false);
                m_listThumnailObjects.Add(gameObject);
            }
        }

        //---------------------------------------------------------------------
        public void ShowRelicCards()
        {
            // Stopping inertia and zeroing the grid position before sizing makes the index range
            // computed below start from the top.
            m_kScrollRect.StopMovement();
            SlotGrid.localPosition = Vector3.zero;
            ClearViewingCards();
            // Content size must be set before UpdateContent so the visible range is computed
            // against the full grid.
            UpdateContentSize(m_nCurrentShowMaxCount);
            UpdateContent();
        }

        //---------------------------------------------------------------------
        void LateUpdate()
        {
            // Runs at most once per frame and only after the grid moved; clearing the flag keeps
            // the same change from triggering again next frame.
            if (!RectTransform.hasChanged) return;

            RectTransform.hasChanged = false;
            UpdateContent();
        }

        //---------------------------------------------------------------------
        void UpdateContent()
        {
            // 스크롤시 열번호 갱신.
            var gridRectTransform = RectTransform;
            var calculatedIndexInfo = GetCalculatedSlotIndexInfo(m_nCurrentShowMaxCount);

            // 표시영역을 벗어난 ItemSlot들은 반환하고, 표시해야 할 인덱스 목록에서 제거한다.

            int nDelCount = m_listViewingCells.Count - 1;
            RelicCardSlot kItemSlotGo = null;
            // Walks backwards so RemoveAt does not shift entries still to be checked. Example:
            // with visible range 8..19 and slots 4..15 on screen, 4..7 go back to the pool and
            // 8..15 stay.
            for (int i = nDelCount; i >= 0; --i)
            {
                kItemSlotGo = m_listViewingCells[i];
                if ((kItemSlotGo.SlotIndex < calculatedIndexInfo.TopRowFirstSlotIndex)
                    || (kItemSlotGo.SlotIndex > calculatedIndexInfo.LastSlotIndex))
                {
                    m_kCardSlotPool.ReturnCardSlot(kItemSlotGo);
                    m_listViewingCells.RemoveAt(i);
                }
            }
            
            // 표시 범위에 포함된 아이템 카드들에 대한 셀을 생성한다. 
            // 만약 캐쉬된 것이 있다면 캐쉬된 것 부터 사용하여 새로 생성하거나, 다시 생성하는 일이 없도록 한다.
            GameData.JsonObject.Relic       kRelicInfo      = null;
            RelicCardSlot                   kCardSlot       = null;
            RelicCard                       kRelicCard      = null;
            GameObject                      kThumnailObject = null;

            Vector3 vecCell = Vector3.zero;
            // Continuing the example, indices 16..19 have no slot yet and get one from the pool,
            // while 8..15 are skipped by the Exists check, a linear scan of the on-screen slots.
            for (int i = calculatedIndexInfo.TopRowFirstSlotIndex; i <= calculatedIndexInfo.LastSlotIndex; ++i)
            {
                if (!m_listViewingCells.Exists((RelicCardSlot kItemSlot) =>
                {
                    return kItemSlot.SlotIndex == i;
                }))
                {
                    kCardSlot       = m_kCardSlotPool.GetCardSlot();
                    kRelicInfo      = m_listRelicInfos[i];
                    kThumnailObject = m_listThumnailObjects[i];
                    kRelicCard      = kCardSlot.GetRelicCard();
                    vecCell         = CalculateSlotPosition(
                        kCardSlot.RectTransform.pivot, 
                        i, 
                        m_nSlotCountX, 
                        CellSize, 
                        Padding, 
                        Spacing, 
                        gridRectTransform);

                    // The card takes the relic data and the preloaded thumbnail for index i before
                    // the slot is placed at its computed position.
                    kRelicCard.ResetByCollectBook(kRelicInfo, kThumnailObject);
                    kRelicCard.gameObject.SetActive(true);
                    kCardSlot.SetRelicCard(kRelicCard, true);
                    kCardSlot.SetSlotIndex(i);
                    kCardSlot.SetLocalPosition(vecCell);
                    m_listViewingCells.Add(kCardSlot);
                }
            }
        }

        //---------------------------------------------------------------------
        void ClearViewingCards()
        {
            int nViewingCount = m_listViewingCells.Count;

            RelicCardSlot kCardSlot = null;
            for (int i = 0; i < nViewingCount; ++i)
            {
                kCardSlot = m_listViewingCells[i];
                m_kCardSlotPool.ReturnCardSlot(kCardSlot);
                m_listViewingCells[i] = null;
            }
            m_listViewingCells.Clear();
        }

        private void ReturnThumbnailObject(GameObject kThumbnailObject)
        {
            // Called by the pool when a card is returned: the thumbnail is hidden and moved back
            // under the holder so it is kept while unused.
            kThumbnailObject.SetActive(false);
            kThumbnailObject.transform.SetParent(m_kRelicCardThumnailParent);
        }

        //---------------------------------------------------------------------
        void OnDestroy()
        {
            // The pool is destroyed first; the thumbnails are destroyed here because this grid
            // created them.
            m_kCardSlotPool.Destroy();
            m_kCardSlotPool = null;
            for (int i = 0; i < m_listViewingCells.Count; ++i)
            {
                m_listViewingCells[i] = null;
            }
            m_listViewingCells.Clear();
            m_listViewingCells = null;

            for (int i = 0; i < m_listThumnailObjects.Count; ++i)
            {
                GameObject.Destroy(m_listThumnailObjects[i]);
                m_listThumnailObjects[i] = null;
            }
            m_listThumnailObjects.Clear();
            m_listThumnailObjects = null;

            m_nCurrentShowMaxCount = 0;
        }
    }

}
