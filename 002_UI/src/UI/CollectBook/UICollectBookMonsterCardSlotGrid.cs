/*
 * Recycling scroll grid of monster cards. Initialize stores the per-toggle item lists, builds the
 * slot pool and creates one hidden portrait per monster ID under a holder object. ShowItemCards
 * picks a toggle list, resets the scroll, returns every visible slot, resizes the content and
 * fills the visible range. After that, LateUpdate refills whenever the content moves, so only
 * slots whose index lies in the viewport exist. Each placed slot borrows its monster's portrait,
 * which goes back to the holder through ReturnThumbnailObject when the slot leaves view or the
 * list changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameData.JsonObject;

namespace UI.CollectBook
{
    public class UICollectBookMonsterCardSlotGrid : ItemCardSlotGrid
    {
        [SerializeField]
        private ScrollRect ScrollRect;

        // 이름은 슬롯 풀인데, 애초에 이안에 이미 ItemCardSlot (AlchemistHouse.cs 에 정의) 가 캔버스에 할당 되어 있어서 이건 카드임.
        // 이 슬롯 풀에서 의미상으로는 슬롯을 반환하지만 타입은 애초에 카드라서 슬롯을 리턴해줄 수 없음. 즉, 이름은 그렇지만 그건 이름으로서의 의미.
        private UIMonsterCardSlotPool m_kItemCardSlotPool;

        /// <summary>
        /// Item count of the current toggle list; zero makes UpdateContent do nothing.
        /// </summary>
        private int m_nCurrentShowMaxCount;

        private ECollectBookMonsterToggleType m_eToggleType;

        private Transform m_kMonsterCardThumbnailParent;

        /// <summary>
        /// Keyed by toggle int value. Initialize replaces this default with the caller's dictionary
        /// itself, so clearing it in OnDestroy also empties the caller's lists.
        /// </summary>
        private Dictionary<int, List<GameData.JsonObject.Item>> m_dicItemCardInfos = new Dictionary<int, List<GameData.JsonObject.Item>>();
        /// <summary>
        /// Slots currently placed, each tagged with the data index it shows.
        /// </summary>
        private List<AlchemistHouse.MonsterCardSlot> m_listViewingCells = new List<AlchemistHouse.MonsterCardSlot>();

        /// <summary>
        /// One portrait per monster ID, shared by whichever slot shows that monster; Add throws if
        /// an ID appears in two lists.
        /// </summary>
        private Dictionary<string, GameObject> m_dicThumbnailObjects = new Dictionary<string, GameObject>();
        

        private void Awake()
        {
            SlotGrid.localPosition = Vector3.zero;
            // Cached here because the base class converts viewport corners through m_kTransform.
            m_kTransform = this.transform;
        }

        // 외부인 UICollectBookMonster 에게 콜백 핸들러로 OnClickItemCard 을 전달받음.
        public void Initialize(ref Dictionary<int, List<GameData.JsonObject.Item>> dicItemTableDatas, System.Action<MonsterCard> funcOnClickItemCard)
        {
            m_dicItemCardInfos = dicItemTableDatas;

            InitializeItemCardSlotPool(funcOnClickItemCard);
            CreateMonsterCardThumbnails();
        }

        private void InitializeItemCardSlotPool(System.Action<MonsterCard> funcOnClickItemCard)
        {
            // Indexes the first COMMON item, so the COMMON list must not be empty here.
            m_kItemCardSlotPool = new UIMonsterCardSlotPool(ItemCardSlotPrefab, ItemCardPrefab, m_dicItemCardInfos[(int)ECollectBookMonsterToggleType.COMMON][0].id);

            m_kItemCardSlotPool.Initialize(16, SlotGrid, CellSize, ItemCardSlotScale, funcOnClickItemCard, ReturnThumbnailObject);
        }

        private void CreateMonsterCardThumbnails()
        {
            // The holder sits under the ScrollRect and keeps portraits that are not attached to a
            // card.
            m_kMonsterCardThumbnailParent = new GameObject("MonsterCardThumbNails").transform;
            m_kMonsterCardThumbnailParent.parent = ScrollRect.transform;
            m_kMonsterCardThumbnailParent.transform.position = Vector3.zero;
            m_kMonsterCardThumbnailParent.transform.localScale = Vector3.one;

            // 몬스터를 Instantiate 할 때 필요한 정보 끌어옴.
            List<GameData.JsonObject.Item> listMonsterData = null;
            int nCount = 0;
            string strMonsterID = string.Empty;
            string strMonsterPrefabPath = string.Empty;

            Meta.IUnityAssetService kAssetService = Contexts.Meta.AssetService;
            GameObject kMonsterCardThumbnail = null;
            Vector2 vecMonsterCardThumbnailAnchor = new Vector2(0.5f, 0.5f);

            foreach (KeyValuePair<int ,List<GameData.JsonObject.Item>> item in m_dicItemCardInfos)
            {
                // key 는 toggle type 이다.
                listMonsterData = item.Value;
                nCount = listMonsterData.Count;

                for (int index = 0; index < nCount; index++)
                {
                    strMonsterID = listMonsterData[index].id;
                    strMonsterPrefabPath = $"Common/MonsterCardIcon/{strMonsterID}";
                    // Each monster ID needs a UI prefab at this path; a missing one makes the
                    // chained CreateInst call fail.
                    kMonsterCardThumbnail = kAssetService.LoadAssetPrefabUI(strMonsterPrefabPath).CreateInst(m_kMonsterCardThumbnailParent);

                    RectTransform kThumbnailScreenRectTransform = kMonsterCardThumbnail.GetComponent<RectTransform>();
                    kThumbnailScreenRectTransform.anchorMin = vecMonsterCardThumbnailAnchor;
                    kThumbnailScreenRectTransform.anchorMax = vecMonsterCardThumbnailAnchor;
                    // Centre anchors and pivot make a portrait placed at local zero sit in the
                    // middle of a card's thumbnail panel.
                    kThumbnailScreenRectTransform.pivot = vecMonsterCardThumbnailAnchor;

                    kMonsterCardThumbnail.SetActive(false);

                    m_dicThumbnailObjects.Add(strMonsterID, kMonsterCardThumbnail);
                }
            }
        }

        public void ShowItemCards(int nItemType)
        {
            m_eToggleType = (ECollectBookMonsterToggleType)nItemType;
            // A toggle key missing from the dictionary throws here.
            m_nCurrentShowMaxCount = m_dicItemCardInfos[nItemType].Count;
            // StopMovement drops leftover scroll inertia so the new list starts still at the top.
            ScrollRect.StopMovement();

            // 스크롤 슬롯 그리드의 위치를 원래 위치로 초기화해줌.
            SlotGrid.localPosition = Vector3.zero;

            // All slots are returned before the new count is used, since their indices referred to
            // the old list.
            ClearViewingCells();

            UpdateContentSize(m_nCurrentShowMaxCount);

            UpdateContent();
        }

        private void LateUpdate()
        {
            // hasChanged is set by Unity when the transform moves and is cleared here by hand, so
            // only new movement triggers a refill.
            if (!RectTransform.hasChanged)
            {
                return;
            }

            // 복구
            RectTransform.hasChanged = false;

            UpdateContent();
        }

        private void UpdateContent()
        {
            if (m_nCurrentShowMaxCount == 0) return;

            RectTransform kContentRectTransform = RectTransform;

            CalculatedSlotIndexInfo kInfo = GetCalculatedSlotIndexInfo(m_nCurrentShowMaxCount);
            int nTopRowNumber = kInfo.TopRowNumber;
            int nLastRowNumber = kInfo.LastRowNumber;
            int nTopRowFirstSlotIndex = kInfo.TopRowFirstSlotIndex;
            int nLastSlotIndex = kInfo.LastSlotIndex;

            // The list is walked from the back so RemoveAt does not shift entries that are still
            // to be checked.
            int nBackRoofIndex = m_listViewingCells.Count - 1;
            AlchemistHouse.MonsterCardSlot kSlot = null;
            GameData.JsonObject.Item kItemData = null;
            MonsterCard kItemCard = null;
            GameObject kMonsterThumbnail = null;
            Vector3 vecSlotPosition = Vector3.zero;

            // 리스트 갯수 만큼 인덱싱하면서
            // 현재 스크롤뷰 범위에 없는 녀석을 리스트에서 제거하고 반환함.
            for (int nSlotIndex = nBackRoofIndex; nSlotIndex >= 0; nSlotIndex--)
            {
                AlchemistHouse.MonsterCardSlot kItemSlot = m_listViewingCells[nSlotIndex];

                if (kItemSlot.SlotIndex < nTopRowFirstSlotIndex || kItemSlot.SlotIndex > nLastSlotIndex)
                {
                    // Slots that scroll out hand their portrait back before the slot returns to
                    // the pool.
                    kItemSlot.GetMonsterCard().CollectBookMonsterCard.Clear();
                    // The portrait is released before the slot, so a reused slot never carries
                    // another monster's portrait.
                    m_kItemCardSlotPool.ReturnCardSlot(kItemSlot);
                    m_listViewingCells.RemoveAt(nSlotIndex);
                }
            }

            for (int nCellIndex = nTopRowFirstSlotIndex; nCellIndex <= nLastSlotIndex; nCellIndex++)
            {
                // Indices that already have a slot keep it; only missing ones take a slot from the
                // pool.
                if (m_listViewingCells.Exists(kItemSlot => kItemSlot.SlotIndex == nCellIndex) == false)
                {
                    kSlot = m_kItemCardSlotPool.GetCardSlot();
                    // nCellIndex stays within LastSlotIndex, which is at most count-1, so the list
                    // index is in range.
                    kItemData = m_dicItemCardInfos[(int)m_eToggleType][nCellIndex];
                    kMonsterThumbnail = m_dicThumbnailObjects[kItemData.id];
                    kItemCard = kSlot.GetMonsterCard();
                    // The slot's own pivot is passed so the position matches where that prefab's
                    // pivot sits in the cell.
                    vecSlotPosition = CalculateSlotPosition(kSlot.RectTransform.pivot, nCellIndex, m_nSlotCountX, CellSize, Padding, Spacing, kContentRectTransform);

                    kItemCard.Reset(kItemData.id, kMonsterThumbnail);
                    kSlot.SetMonsterCard(kItemCard);
                    kSlot.SetSlotIndex(nCellIndex);
                    kSlot.SetLocalPosition(vecSlotPosition);

                    m_listViewingCells.Add(kSlot);
                }
            }
        }

        private void ClearViewingCells()
        {
            int nCount = m_listViewingCells.Count;
            AlchemistHouse.MonsterCardSlot kSlot = null;

            for (int nCellIndex = 0; nCellIndex < nCount; nCellIndex++)
            {
                kSlot = m_listViewingCells[nCellIndex];
                // The portrait is released before the slot goes back to the pool, as in
                // UpdateContent.
                kSlot.GetMonsterCard().CollectBookMonsterCard.Clear();
                m_kItemCardSlotPool.ReturnCardSlot(kSlot);
            }
            m_listViewingCells.Clear();
        }

        private void ReturnThumbnailObject(GameObject kThumbnailObject)
        {
            // Reparents to the holder and hides the portrait so the next slot showing this monster
            // can take it.
            kThumbnailObject.transform.SetParent(m_kMonsterCardThumbnailParent);
            kThumbnailObject.SetActive(false);
        }

        /// <summary>
        /// Empties the shared item lists, drops the pool and destroys every portrait created in
        /// CreateMonsterCardThumbnails.
        /// </summary>
        private void OnDestroy()
        {
            // 몬스터 타입 (공통, 보스) - 그 타입에 속한 몬스터 리스트
            foreach (var item in m_dicItemCardInfos)
            {
                item.Value.Clear();
            }
            m_dicItemCardInfos.Clear();
            m_dicItemCardInfos = null;

            m_kItemCardSlotPool.Destroy();
            m_kItemCardSlotPool = null;

            m_listViewingCells.Clear();
            m_kItemCardSlotPool = null;

            ScrollRect = null;
            m_nCurrentShowMaxCount = 0;
            m_eToggleType = ECollectBookMonsterToggleType.NONE;

            foreach (var item in m_dicThumbnailObjects)
            {
                Destroy(item.Value);
            }
            m_dicThumbnailObjects.Clear();
            m_dicThumbnailObjects = null;
        }
    }
}
