using GameData.JsonObject;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI.CollectBook
{
    public class UICollectBookUnitCardSlotGrid : ItemCardSlotGrid
    {
        /// <summary>각 Slot들을 제공하고 관리하기 위한 Pool입니다.</summary>
        private UIUnitCardSlotPool m_kCardSlotPool;

        /// <summary>현재 사용하는 Slot들을 저장하고 관리하는 리스트입니다.</summary>
        private List<UICollectBookUnitCardSlot> m_listViewingCells;
        
        private List<UnitTree> m_listUnitTreeInfos;
        
        private List<GameObject> m_listThumnailObjects;

        /// <summary>
        /// 현재 보여지는 칸의 개수
        /// </summary>
        private int m_nCurrentShowMaxCount;

        /// <summary>
        /// 유닛 썸네일 부모 오브젝트
        /// </summary>
        private Transform m_kUnitThumbnailParent;

        /// <summary>
        /// 캐릭터 집합소 ScrollRect
        /// </summary>
        [SerializeField] private ScrollRect m_kScrollRect;
        
        /// <summary>
        /// 스크롤 뷰 최초 생성시 호출
        /// </summary>
        private void Awake()
        {
            SlotGrid.localPosition = Vector3.zero;
            m_kTransform = base.transform;
        }

        /// <summary>
        /// 그리드에 그릴 유닛 목록과 카드 클릭 콜백으로 초기화하는 메서드
        /// </summary>
        /// <param name="listUnitTreeInfos">그릴 유닛 리스트</param>
        /// <param name="funcOnClickItemCard"> 카드를 클릭했을 때 실행할 메서드 </param>
        public void Initialize(List<UnitTree> listUnitTreeInfos, Action<UICollectBookUnitCard> funcOnClickItemCard)
        {
            m_listUnitTreeInfos = listUnitTreeInfos;
            
            m_nCurrentShowMaxCount = m_listUnitTreeInfos.Count;
            
            m_listThumnailObjects = new List<GameObject>();
            m_listViewingCells = new List<UICollectBookUnitCardSlot>();
            m_kCardSlotPool = new UIUnitCardSlotPool(
                ItemCardSlotPrefab,
                ItemCardPrefab);
            // A pool of 20 slots is prepared; the first unit is passed as a placeholder for the
            // pooled cards, so the list must not be empty.
            m_kCardSlotPool.Initialize(
                20,
                transform,
                ItemCardSlotScale,
                listUnitTreeInfos[0],
                funcOnClickItemCard,
                ReturnThumbnailObject);
            
            CreateUnitThumbnailParentObject();
            // One thumbnail is made per unit in list order, so thumbnail index equals unit index,
            // and UpdateContent relies on it.
            CreateUnitThumbnails();
        }
        
        /// <summary>
        /// 유닛 썸네일들을 표시하기 전에 부모 오브젝트 생성
        /// </summary>
        private void CreateUnitThumbnailParentObject()
        {
            m_kUnitThumbnailParent = new GameObject("UnitThumnails").transform;
            m_kUnitThumbnailParent.parent = m_kScrollRect.transform;
            m_kUnitThumbnailParent.transform.localPosition = Vector3.zero;
            m_kUnitThumbnailParent.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// 유닛 썸네일 생성
        /// </summary>
        private void CreateUnitThumbnails()
        {
            int nUnitLength = m_listUnitTreeInfos.Count;

            UnitTree kUnitTreeInfo = null;
            GameObject kUnitThumbnailObject = null;
            string strThumbnailFullName = string.Empty;
            string strThumbnailPath = string.Empty;
            string strThumbnailPrefabName = string.Empty;
            
            for (int i = 0; i < nUnitLength; i++)
            {
                // 1. 유닛 트리 데이터 추출
                kUnitTreeInfo = m_listUnitTreeInfos[i];
                
                // 2. 유닛 썸네일 절대 경로 획득(예제: "Lois/lois_thumb_0")
                strThumbnailFullName = Contexts.GameData.GetUnit(kUnitTreeInfo.unitID).thumbnailPrefabPath;
                
                // 3. 가장 전위의 '/'위치를 찾아서 오른쪽 방면을 잘라내서 획득(예제: "lois_thumb_0")
                strThumbnailPrefabName = strThumbnailFullName.Substring(strThumbnailFullName.IndexOf('/') + 1);
                
                kUnitThumbnailObject = Contexts.Meta.AssetService
                                               .LoadAssetPrefab(
                                                   "ui_new",
                                                   $"UnitThumbnails/{strThumbnailPrefabName}")
                                               .CreateInst(m_kUnitThumbnailParent, false);
                
                // Thumbnails start hidden and are attached to cards only when a slot becomes
                // visible; the pool returns them here through ReturnThumbnailObject.
                kUnitThumbnailObject.SetActive(false);
                m_listThumnailObjects.Add(kUnitThumbnailObject);
            }
        }

        /// <summary>
        /// 스크롤 위치와 표시 중인 카드를 초기화하고 유닛을 다시 보여줌.
        /// </summary>
        public void ShowUnits()
        {
            m_kScrollRect.StopMovement();
            SlotGrid.localPosition = Vector3.zero;
            // Cards are returned before the size and range are recomputed, so no slot keeps an
            // index from the old scroll position.
            ClearViewingCards();
            UpdateContentSize(m_nCurrentShowMaxCount);
            UpdateContent();
        }

        /// <summary>
        /// Update 이후, LateUpdate 시점에 변경된 UI 위치를 보고 스크롤 상/하단의 카드 셀을 갱신함.
        /// </summary>
        private void LateUpdate()
        {
            // hasChanged is reset by hand, so content is refreshed once per frame that the rect
            // moved and is skipped otherwise.
            if (!RectTransform.hasChanged)
            {
                return;
            }

            RectTransform.hasChanged = false;

            UpdateContent();
        }

        /// <summary>
        /// m_listViewingCells를 이번에 그려질 목록으로 갱신
        /// </summary>
        private void UpdateContent()
        {
            RectTransform s_kRectTransform = RectTransform;
            CalculatedSlotIndexInfo s_kCalculatedSlotIndexInfo = GetCalculatedSlotIndexInfo(m_nCurrentShowMaxCount);

            // 1. 화면 밖으로 나간 Cell을 정리합니다.
            int nStart = m_listViewingCells.Count - 1;
            // Walks backwards so RemoveAt does not shift entries that are still to be checked.
            for (int i = nStart; i >= 0; i--)
            {
                UICollectBookUnitCardSlot kItemSlot = m_listViewingCells[i];
                if (kItemSlot.SlotIndex < s_kCalculatedSlotIndexInfo.TopRowFirstSlotIndex
                    || kItemSlot.SlotIndex > s_kCalculatedSlotIndexInfo.LastSlotIndex
                )
                {
                    m_kCardSlotPool.ReturnCardSlot(kItemSlot);
                    m_listViewingCells.RemoveAt(i);
                }
            }

            // 2. 화면에 나오야 하지만 없는 Slot들을 생성합니다.
            for (int nCellIndex = s_kCalculatedSlotIndexInfo.TopRowFirstSlotIndex;
                 nCellIndex <= s_kCalculatedSlotIndexInfo.LastSlotIndex;
                 ++nCellIndex
            )
            {
                // Only missing indices get a slot, so slots that stay on screen keep their card
                // and thumbnail.
                if (!m_listViewingCells.Exists(kItemSlot => kItemSlot.SlotIndex == nCellIndex))
                {
                    UICollectBookUnitCardSlot kSlot = m_kCardSlotPool.GetCardSlot();
                    UnitTree kUnitTreeInfo = m_listUnitTreeInfos[nCellIndex];
                    GameObject kThumbnailObject = m_listThumnailObjects[nCellIndex];
                    UICollectBookUnitCard kCard = kSlot.GetUnitCard();
                    Vector3 vecCardLocalPosition = CalculateSlotPosition(
                        kSlot.SlotPivot, nCellIndex, m_nSlotCountX, CellSize, Padding, Spacing, s_kRectTransform);

                    kCard.Reset(kUnitTreeInfo, kThumbnailObject);
                    kCard.gameObject.SetActive(true);

                    kSlot.SetUnitCard(kCard);
                    kSlot.SetSlotIndex(nCellIndex);
                    kSlot.SetLocalPosition(vecCardLocalPosition);
                    // The badge reads the card's tree info, so it must come after SetUnitCard.
                    kSlot.SetBadge();

                    m_listViewingCells.Add(kSlot);
                }
            }
        }

        /// <summary>
        /// m_listViewingCells의 내부를 모두 프리팹으로 환원 후 비운다
        /// </summary>
        private void ClearViewingCards()
        {
            int nCellCount = m_listViewingCells.Count;
            UICollectBookUnitCardSlot kTempSlot = null;

            for (int i = 0; i < nCellCount; ++i)
            {
                kTempSlot = m_listViewingCells[i];
                m_kCardSlotPool.ReturnCardSlot(kTempSlot);
                // Entries are nulled before Clear only to drop references; Clear alone empties the
                // list.
                m_listViewingCells[i] = null;
            }

            m_listViewingCells.Clear();
        }

        /// <summary>
        /// 유닛 썸네일 프리팹을 부모 오브젝트에 반환
        /// </summary>
        /// <param name="kThumbnailObject"> 유닛 썸네일 오브젝트</param>
        private void ReturnThumbnailObject(GameObject kThumbnailObject)
        {
            kThumbnailObject.SetActive(false);
            kThumbnailObject.transform.SetParent(m_kUnitThumbnailParent);
        }

        private void OnDestroy()
        {
            m_kScrollRect = null;

            for (int i = 0; i < m_listViewingCells.Count; i++)
            {
                m_listViewingCells[i] = null;
            }
            
            m_listViewingCells.Clear();
            m_listViewingCells = null;

            for (int i = 0; i < m_listThumnailObjects.Count; i++)
            {
                // The grid made the thumbnails, so it destroys them; pooled slots are not
                // destroyed here.
                Destroy(m_listThumnailObjects[i]);
                m_listThumnailObjects[i] = null;
            }
            
            m_listThumnailObjects.Clear();
            m_listThumnailObjects = null;
        }
    }
}
