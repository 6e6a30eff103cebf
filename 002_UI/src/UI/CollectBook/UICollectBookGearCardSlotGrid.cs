/*
 * Shows a scrollable grid of gear cards for one specialty and gear part, and keeps card objects
 * only for the indices in view. Initialize builds the thumbnail cache, four holder objects under
 * the scroll rect, and pools for specialty icons, grade icons, frames and card slots.
 * ShowGearCards then swaps in a new gear list, resets the scroll and lays out the cards.
 * LateUpdate reacts when the grid's RectTransform moves by calling UpdateContent, which returns
 * slots that left the visible index range and fills newly visible indices with a slot plus its
 * thumbnail, icons and frame. Initialize must run before ShowGearCards and before any LateUpdate
 * that sees a change, because both use the lists and pools it creates.
 */
namespace UI.CollectBook
{
    using System; // For Action
    using System.Collections.Generic; // For List
    using UnityEngine; // For GameObject, Vector2
    using UnityEngine.UI; // For ScrollRect
    using UI.Blacksmith; // For GearCardSlot
    using GameData.JsonObject; // For Gear
    using Meta; // For IUnityAssetService

    public class UICollectBookGearCardSlotGrid : ItemCardSlotGrid
    {
        private UIGearCardSlotPool m_kCardSlotPool;                 // GearCardSlot Object Pooling
        private List<GearCardSlot> m_listViewingCells;
        /// <summary>
        /// Thumbnail cache keyed by specialty, then by gear part. Each list holds one thumbnail per
        /// gear, in the order of the gear list it was built from, and it is filled once and reused
        /// on later visits.
        /// </summary>
        private Dictionary<int, Dictionary<int, List<GameObject>>> m_dicGearThumbnails;
        private List<Gear> m_listGearPartInfos;
        /// <summary>
        /// Points at one of the lists in m_dicGearThumbnails. UpdateContent indexes it with the
        /// same cell index it uses for m_listGearPartInfos, so the two lists must line up.
        /// </summary>
        private List<GameObject> m_listCurrentPartThumbanails;
        /// <summary>
        /// Holders under the scroll rect that keep idle thumbnails, frames, specialty icons and
        /// grade icons while they are not on a card.
        /// </summary>
        private Transform m_kGearCardThumnailParent;
        private Transform m_kGearCardFrameParent;
        private Transform m_kGearCardSpecialityIconParent;
        private Transform m_kGearCardGradeIconParent;

        /// <summary>
        /// Number of gears in the current list; it sets both the content size and the visible index
        /// range.
        /// </summary>
        private int m_nCurrentShowMaxCount = 0;


        [SerializeField]
        private ScrollRect m_kScrollRect;

        private IUnityAssetService s_kAssetService;

        /// <summary>
        /// Pools keyed by an enum value cast to int. The grade-icon and frame pools are looked up
        /// by Gear.grade, so grade values must match those enum values.
        /// </summary>
        private Dictionary<int, UIGameObjectPool> m_dicSpecialtyIconPools;
        private Dictionary<int, UIGameObjectPool> m_dicGradeIconPools;
        private Dictionary<int, UIGameObjectPool> m_dicCardFramePools;


        #region Unity Events
        private void Awake()
        {
            // Starts the grid at the content origin and caches the transform in the base field
            // m_kTransform.
            SlotGrid.localPosition = Vector3.zero;
            m_kTransform = transform;
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Called once before ShowGearCards. kDefaultData and the click callback are passed on to
        /// the card slot pool.
        /// </summary>
        public void Initialize(Gear kDefaultData, System.Action<GearCard> funcOnClickGearCard)
        {
            s_kAssetService = Contexts.Meta.AssetService;
            m_listViewingCells = new List<GearCardSlot>();
            m_kCardSlotPool = new UIGearCardSlotPool(ItemCardSlotPrefab, ItemCardPrefab);
            m_dicSpecialtyIconPools = new Dictionary<int, UIGameObjectPool>();
            m_dicGradeIconPools = new Dictionary<int, UIGameObjectPool>();
            m_dicCardFramePools = new Dictionary<int, UIGameObjectPool>();
            // Only DRAGON, UNDEAD and BEAST have entries, so ShowGearCards throws
            // KeyNotFoundException for any other specialty.
            m_dicGearThumbnails = new Dictionary<int, Dictionary<int, List<GameObject>>>()
            {
                //Dragon
                [(int)GameEnums.Specialty.DRAGON] = new Dictionary<int, List<GameObject>>()
                {
                    [(int)GameEnums.GearPart.GA] = new List<GameObject>(),      //Weapon
                    [(int)GameEnums.GearPart.GB] = new List<GameObject>(),       //Armor
                    [(int)GameEnums.GearPart.GC] = new List<GameObject>()    //Accessory
                },
                //Undead
                [(int)GameEnums.Specialty.UNDEAD] = new Dictionary<int, List<GameObject>>()
                {
                    [(int)GameEnums.GearPart.GA] = new List<GameObject>(),      //Weapon
                    [(int)GameEnums.GearPart.GB] = new List<GameObject>(),       //Armor
                    [(int)GameEnums.GearPart.GC] = new List<GameObject>()    //Accessory
                },
                //Beast
                [(int)GameEnums.Specialty.BEAST] = new Dictionary<int, List<GameObject>>()
                {
                    [(int)GameEnums.GearPart.GA] = new List<GameObject>(),      //Weapon
                    [(int)GameEnums.GearPart.GB] = new List<GameObject>(),       //Armor
                    [(int)GameEnums.GearPart.GC] = new List<GameObject>()    //Accessory
                }
            };

            // The holders are created first because CreateObjectPools places pooled objects under
            // them.
            CreateRelicPoolElementParentObject();
            CreateObjectPools(kDefaultData, funcOnClickGearCard);
        }

        /// <summary>
        /// Each holder is a new empty GameObject under the scroll rect, reset to zero position and
        /// unit scale so it does not offset or scale its children.
        /// </summary>
        private void CreateRelicPoolElementParentObject()
        {
            m_kGearCardThumnailParent = new GameObject("GearCardThumnails").transform;
            m_kGearCardThumnailParent.parent = m_kScrollRect.transform;
            m_kGearCardThumnailParent.transform.localPosition = Vector3.zero;
            m_kGearCardThumnailParent.transform.localScale = Vector3.one;

            m_kGearCardFrameParent = new GameObject("GearCardFrames").transform;
            m_kGearCardFrameParent.parent = m_kScrollRect.transform;
            m_kGearCardFrameParent.transform.localPosition = Vector3.zero;
            m_kGearCardFrameParent.transform.localScale = Vector3.one;

            m_kGearCardSpecialityIconParent = new GameObject("GearCardSpecialityIcons").transform;
            m_kGearCardSpecialityIconParent.parent = m_kScrollRect.transform;
            m_kGearCardSpecialityIconParent.transform.localPosition = Vector3.zero;
            m_kGearCardSpecialityIconParent.transform.localScale = Vector3.one;

            m_kGearCardGradeIconParent = new GameObject("GearCardGradeIcons").transform;
            m_kGearCardGradeIconParent.parent = m_kScrollRect.transform;
            m_kGearCardGradeIconParent.transform.localPosition = Vector3.zero;
            m_kGearCardGradeIconParent.transform.localScale = Vector3.one;
        }

        private void CreateObjectPools(Gear kDefaultData, System.Action<GearCard> funcOnClickGearCard)
        {
            string strOverAllPath = string.Empty;
            string strExactPath = string.Empty;
            UIGameObjectPool kTempUIGameObjectPool = null;

            // Asset paths are the prefix plus the enum name in lower case; for example,
            // Specialty.BEAST gives Images/Specialties/beast.
            strOverAllPath = "Images/Specialties/";
            foreach (GameEnums.Specialty eSpecialty in Enum.GetValues(typeof(GameEnums.Specialty)))
            {
                // DIVINE gets no pool, so UpdateContent throws KeyNotFoundException when it
                // reaches a DIVINE gear.
                if (eSpecialty != GameEnums.Specialty.DIVINE)
                {
                    strExactPath = strOverAllPath + eSpecialty.ToString().ToLower();
                    kTempUIGameObjectPool = new UIGameObjectPool(s_kAssetService.LoadAssetPrefab("ui", strExactPath));
                    kTempUIGameObjectPool.Initialize(0, m_kGearCardSpecialityIconParent);
                    m_dicSpecialtyIconPools.Add((int)eSpecialty, kTempUIGameObjectPool);
                }
            }

            strOverAllPath = "Common/MonsterCardIcon/EquipmentGradeIcon/";
            foreach (ECollectBookGearGradeIconType eGearGradeIconType in Enum.GetValues(typeof(ECollectBookGearGradeIconType)))
            {
                strExactPath = strOverAllPath + eGearGradeIconType.ToString().ToLower();
                kTempUIGameObjectPool = new UIGameObjectPool(s_kAssetService.LoadAssetPrefabUI(strExactPath));
                kTempUIGameObjectPool.Initialize(3, m_kGearCardGradeIconParent);
                m_dicGradeIconPools.Add((int)eGearGradeIconType, kTempUIGameObjectPool);
            }

            strOverAllPath = "Common/Valu/Frame/";
            foreach (ECollectBookGearFrameGradeType eFrameGradeType in Enum.GetValues(typeof(ECollectBookGearFrameGradeType)))
            {
                strExactPath = strOverAllPath + eFrameGradeType.ToString().ToLower();
                kTempUIGameObjectPool = new UIGameObjectPool(s_kAssetService.LoadAssetPrefabUI(strExactPath));
                kTempUIGameObjectPool.Initialize(3, m_kGearCardFrameParent);
                m_dicCardFramePools.Add((int)eFrameGradeType, kTempUIGameObjectPool);
            }

            // The slot pool receives ReturnReuseGearCardElementObject as its callback for handing
            // back a card's thumbnail, icons and frame.
            m_kCardSlotPool.Initialize(16, transform, ItemCardSlotScale, kDefaultData, funcOnClickGearCard, ReturnReuseGearCardElementObject);
        }

        /// <summary>
        /// Replaces the shown list and redraws from the top. The list is kept by reference, so
        /// later changes to the caller's list show up here.
        /// </summary>
        public void ShowGearCards(
            List<Gear> dicGearPartInfos, 
            GameEnums.Specialty eGearSpeciality, 
            GameEnums.GearPart eGearPart)
        {
            // Stops scroll inertia so leftover velocity does not carry into the new list.
            m_kScrollRect.StopMovement();

            m_listGearPartInfos = dicGearPartInfos;

            m_nCurrentShowMaxCount = m_listGearPartInfos.Count;

            SlotGrid.localPosition = Vector3.zero;
            // TryCreateThumbnails reads m_listGearPartInfos, so it runs after the list is set.
            // ClearViewingCards then returns every slot, so UpdateContent rebuilds all visible
            // cards from the new data rather than keeping slots whose index matches but whose gear
            // is stale.
            TryCreateThumbnails(eGearSpeciality, eGearPart);
            ClearViewingCards();
            // The content is resized for the new count before the cards are laid out.
            UpdateContentSize(m_nCurrentShowMaxCount);
            UpdateContent();
        }
        #endregion

        #region Unity Events
        /// <summary>
        /// Does work only on frames where the grid's RectTransform has changed, such as while
        /// scrolling. Clearing the flag makes the following frames skip until it moves again.
        /// </summary>
        private void LateUpdate()
        {
            if (RectTransform.hasChanged == false)
            {
                return;
            }
            RectTransform.hasChanged = false;
            UpdateContent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Compares the viewing slots against the visible range from GetCalculatedSlotIndexInfo.
        /// For example, with slots 0..11 shown and a new range of 4..15, slots 0..3 go back to the
        /// pool, slots 12..15 are created, and slots 4..11 are left untouched.
        /// </summary>
        private void UpdateContent()
        {
            RectTransform kRectTransform = RectTransform;
            CalculatedSlotIndexInfo kIndexInfo = GetCalculatedSlotIndexInfo(m_nCurrentShowMaxCount);

            int nResult = m_listViewingCells.Count - 1;
            GearCardSlot kTempCardSlot = null;
            Gear kTempGearCardInfo = null;
            UICollectBookGearCard kTempUICollectBookGearCard = null;
            Vector3 vecTempCalculatedPosition = Vector3.zero;

            // One element object serves every new card in this pass, and its fields are
            // overwritten before each Reset call.
            GearCardReuseElement kTempGearCardReuseElement = new GearCardReuseElement();

            //List에서 finalIndex보다 큰 Element를 pooling으로 돌린다.
            for (int nIndex = nResult; nIndex >= 0; nIndex--)
            {
                // Walks backwards so that RemoveAt does not shift entries that have not been
                // visited yet.
                GearCardSlot kSlot = m_listViewingCells[nIndex];
                //넘어서면, pool로 보낸다.
                if (kSlot.SlotIndex < kIndexInfo.TopRowFirstSlotIndex || kSlot.SlotIndex > kIndexInfo.LastSlotIndex)
                {
                    // A slot outside the range TopRowFirstSlotIndex..LastSlotIndex goes back to
                    // the pool.
                    m_kCardSlotPool.ReturnCardSlot(kSlot);
                    m_listViewingCells.RemoveAt(nIndex);
                }
            }

            //lastIndex 갯수만큼 채운다
            for (int nCellIndex = kIndexInfo.TopRowFirstSlotIndex; nCellIndex <= kIndexInfo.LastSlotIndex; nCellIndex++) //Loading specific element. (It will be top of bottom line)
            {
                //만약, List에 index가 동일한 것이 없다면
                if (m_listViewingCells.Exists((GearCardSlot kItemSlot) => { return kItemSlot.SlotIndex == nCellIndex; }) == false)
                {
                    // Only indices without a slot get one; the Exists check keeps an index from
                    // receiving a second slot.
                    kTempCardSlot = m_kCardSlotPool.GetCardSlot();
                    // nCellIndex indexes both the gear list and the thumbnail list, so
                    // LastSlotIndex must stay below both counts.
                    kTempGearCardInfo = m_listGearPartInfos[nCellIndex];
                    kTempGearCardReuseElement.Thumbnail = m_listCurrentPartThumbanails[nCellIndex];
                    // The specialty picks the icon pool, and the grade picks both the grade-icon
                    // pool and the frame pool.
                    kTempGearCardReuseElement.SpecialtyIcon = m_dicSpecialtyIconPools[(int)kTempGearCardInfo.Specialty].GetGameObject();
                    kTempGearCardReuseElement.GradeIcon = m_dicGradeIconPools[kTempGearCardInfo.grade].GetGameObject();
                    kTempGearCardReuseElement.Frame = m_dicCardFramePools[kTempGearCardInfo.grade].GetGameObject();
                    kTempUICollectBookGearCard = (UICollectBookGearCard)kTempCardSlot.GetGearCard();
                    // The position is computed from the cell index, column count, cell size,
                    // padding and spacing, relative to the grid's RectTransform.
                    vecTempCalculatedPosition = CalculateSlotPosition(kTempCardSlot.RectTransform.pivot, nCellIndex, m_nSlotCountX, CellSize, Padding, Spacing, kRectTransform);

                    // The card is filled and shown before it is attached to the slot, indexed and
                    // positioned.
                    kTempUICollectBookGearCard.Reset(kTempGearCardInfo, kTempGearCardReuseElement);
                    kTempUICollectBookGearCard.gameObject.SetActive(true);
                    kTempCardSlot.SetGearCardByCollectBook(kTempUICollectBookGearCard);
                    kTempCardSlot.SetSlotIndex(nCellIndex);
                    kTempCardSlot.SetLocalPosition(vecTempCalculatedPosition);
                    m_listViewingCells.Add(kTempCardSlot);
                }
            }

            kTempGearCardReuseElement = null;
        }

        /// <summary>
        /// Returns every viewing slot to the pool and empties the list.
        /// </summary>
        private void ClearViewingCards()
        {
            int nViewingCardCount = m_listViewingCells.Count;
            GearCardSlot kTempCardSlot = null;
            for (int nIndex = 0; nIndex < nViewingCardCount; nIndex++)
            {
                kTempCardSlot = m_listViewingCells[nIndex];
                m_kCardSlotPool.ReturnCardSlot(kTempCardSlot);
                m_listViewingCells[nIndex] = null;
            }
            m_listViewingCells.Clear();
        }

        /// <summary>
        /// Builds thumbnails for a specialty and part only when the cached list is empty. A
        /// non-empty list is reused as it is, so its length and order must still match
        /// m_listGearPartInfos.
        /// </summary>
        private void TryCreateThumbnails(GameEnums.Specialty eGearSpeciality, GameEnums.GearPart eGearPart)
        {
            //판별할 리스트
            List<GameObject> listCachedGearThumbnailsByPart = m_dicGearThumbnails[(int)eGearSpeciality][(int)eGearPart];

            //판별할 리스트의 갯수
            int nThumbnailCount = listCachedGearThumbnailsByPart.Count;
            Gear kTempGearInfo = null;
            string strTempSlotPrefabKey = string.Empty;
            GameObject kTempThumbnailObject = null;
            int nMaxCount = m_listGearPartInfos.Count;

            //한번도 해당 specilaity의 gear part를 만들지 않았다면
            if (nThumbnailCount <= 0)
            {
                //현재 타입의 갯수만큼 만든다.
                for (int nIndex = 0; nIndex < nMaxCount; nIndex++)
                {
                    kTempGearInfo = m_listGearPartInfos[nIndex];
                    // The asset key is the specialty, part and nameID joined with underscores.
                    strTempSlotPrefabKey = kTempGearInfo.specialty + "_" + kTempGearInfo.part + "_" + kTempGearInfo.nameID;
                    // Instances go under the thumbnail holder, and UpdateContent later assigns
                    // them to cards by index.
                    kTempThumbnailObject = s_kAssetService.LoadAssetPrefab("ui_gearcardthumbnail", strTempSlotPrefabKey).CreateInst(m_kGearCardThumnailParent, false);
                    listCachedGearThumbnailsByPart.Add(kTempThumbnailObject);
                }
            }

            m_listCurrentPartThumbanails = listCachedGearThumbnailsByPart;
        }

        /// <summary>
        /// Hides each non-null element and moves it back under its holder, then calls Destory on
        /// the element. The thumbnail goes back to its holder rather than a pool, because the cache
        /// still owns it.
        /// </summary>
        private void ReturnReuseGearCardElementObject(GearCardReuseElement kReuseObjects)
        {
            if (kReuseObjects.Thumbnail != null)
            {
                kReuseObjects.Thumbnail.SetActive(false);
                kReuseObjects.Thumbnail.transform.SetParent(m_kGearCardThumnailParent);
            }

            if (kReuseObjects.SpecialtyIcon != null)
            {
                kReuseObjects.SpecialtyIcon.SetActive(false);
                kReuseObjects.SpecialtyIcon.transform.SetParent(m_kGearCardSpecialityIconParent);
            }

            if (kReuseObjects.GradeIcon != null)
            {
                kReuseObjects.GradeIcon.SetActive(false);
                kReuseObjects.GradeIcon.transform.SetParent(m_kGearCardGradeIconParent);
            }

            if (kReuseObjects.Frame != null)
            {
                kReuseObjects.Frame.SetActive(false);
                kReuseObjects.Frame.transform.SetParent(m_kGearCardFrameParent);
            }

            kReuseObjects.Destory();
            kReuseObjects = null;
        }

        private void OnDestroy()
        {
            m_kCardSlotPool = null;
            s_kAssetService = null;
        }
        #endregion
    }
}
