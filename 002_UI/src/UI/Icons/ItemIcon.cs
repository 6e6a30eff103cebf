using System;
using GameData.JsonObject;
using GameEnums;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UI.Asset;
using UI.Badge;
using UI.IconGrids;
using UI.IconInfos;
using FF.Types.Valu;
using UI.GearUpgrade;


namespace UI.Icons
{
	/// <summary>
	/// Item icon showing thumbnail, grade frame and background, category or region badge, adviser
	/// badge, count text, full-stack mark and paid-item effect, plus the decrease button used when
	/// picking an amount.
	/// </summary>
	public class ItemIcon : Icon, IValuIcon, IIconHaving
	{
		[SerializeField]
        protected GameObject FramePanel;
        protected ObjectFromSPA _frame;

		[SerializeField]
        protected GameObject BackgroundPanel;
        protected ObjectFromSPA _background;

        [SerializeField]
        protected Text CountText;

		[SerializeField]
		protected LocalizedText CatText;

		[SerializeField]
		protected GameObject CatIconPanel;
		protected ObjectFromSPA _catIcon;

        [SerializeField]
        protected GameObject DecreaseButtonObject;

        public string ItemID { get; protected set; }
        public int Count { get; protected set; }
        public bool CountTextHidden { get; protected set; }

        public int Index { get; set; }

        public virtual void Init(string itemID, int count, bool countTextHidden, string buffSrc, bool hidestack = false)
        {
            // Base Init must run first; every setter below calls AssertInitialized.
            base.Init();

            // SetItemID must come before SetCount, because SetCount looks the item up by ItemID to
            // read maxCount.
            SetItemID(itemID);
            // Callers pass hidestack as true when they must never show the full-stack mark, as
            // InitWithValu does.
            SetCount(count, hidestack);
            SetCountTextHidden(countTextHidden);
            SetBuffSrc(buffSrc);
            SetCashItem(itemID);
        }

        public void InitWithIconInfo(IconInfo iconInfo)
        {
            InvenIconInfo invenItemIconInfo = iconInfo as InvenIconInfo;

            if (invenItemIconInfo == null)
            {
                // Only inventory icon infos carry an item ID and count, so any other IconInfo is
                // rejected.
                throw new FFException(string.Format("IconInfo({0}) is not {1}", typeof(IconInfo), typeof(InvenIconInfo)));
            }

            Init(invenItemIconInfo.GetItemID(), invenItemIconInfo.GetCount(), false, null);
        }

        public void InitWithValu(ValuObj valuObj)
        {
            if (valuObj.Category != Category.ITM)
            {
                throw new FFException(string.Format("setting {0} with {1}", GetType(), valuObj));
            }

            // Reward or cost values always skip the full-stack mark, since the count is not a held
            // stack.
            Init(valuObj.ITM.itemID, valuObj.ITM.count, valuObj.IsIconNumberHidden, valuObj.GetPropBuffSrc(), true);
        }

        public void SetValuObj(ValuObj valuObj)
        {
            AssertInitialized();

            if (valuObj.Category != Category.ITM)
            {
                throw new FFException(string.Format("setting {0} with {1}", GetType(), valuObj));
            }

            // Unlike InitWithValu, this path does not pass hidestack, so the full-stack mark can
            // appear here.
            SetItemID(valuObj.ITM.itemID);

            SetCount(valuObj.ITM.count);
            SetCountTextHidden(valuObj.IsIconNumberHidden);
            SetBuffSrc(valuObj.GetPropBuffSrc());
            SetCashItem(valuObj.ITM.itemID);
        }

        public virtual void SetItemID(string itemID)
        {
            AssertInitialized();

            ItemID = itemID;

            // An unknown ID throws after ItemID has already been assigned, so the icon keeps the
            // bad ID.
            Item item = Contexts.GameData.GetItem(itemID);

            if (item == null)
            {
                throw new FFException("itemID " + itemID + " for ItemIcon invalid.");
            }

			// Unit-category items take their thumbnail from the unit atlas, and all other items
			// from the item atlas.
			if( item.Category == ItemCategory.UNIT )
			{
				SetThumbnail("ui_uniticonthumbnail", item.ThumbnailPath);
			} else {
				SetThumbnail("ui_itemthumbnail", item.ThumbnailPath);
			}

			// Each panel refresh reads the item again by ItemID, so ItemID must be set before
			// these calls.
			UpdateFramePanel();
            UpdateBackgroundPanel();
			UpdateCatIconPanel();
			UpdateWisemanIconPanel();

			if( CatText )
			{
				// Only time-reward items show a caption, built from their clear hour.
				if( item.Category == GameEnums.ItemCategory.TIME_REWARD || item.Category == GameEnums.ItemCategory.SHOP_TIME_REWARD_ITEM )
				{
					string text = Contexts.Meta.TextService.Get("ITEM_TIMEREWARD_TIME_NAME", item.SDClearHour);
					CatText.SetText( text );
					CatText.gameObject.SetActive(true);	
				}
				else
				{
					CatText.gameObject.SetActive(false);	
				}
			}

        }

        public virtual void SetCashItem(string itemID)
        {
            CashItemEffect.SetActive(GameData.JsonObject.Item.GetIsCashItem(itemID));
        }

        public virtual void SetCount(int count , bool hidestack = false)
        {
            AssertInitialized();

            Count = count;
            // A count of exactly 1 shows no number. For example, 1 shows nothing while 0 or 5 show
            // "0" or "5".
            CountText.text = Count != 1 ? string.Format("{0}", Count) : string.Empty;

			Item item = Contexts.Meta.GD.GetItem(ItemID);

			if( hidestack )
			{
				FullStackMark.SetActive(false);
				return;
			}
			
			// 기어강화 메뉴 상황에서 숨기기
			bool isGearUpgradeMenu = UIBattle.Instance.IsWindowOfTypeVisible<GearUpgradeMenu>();
            // The mark shows once the count reaches the item's maxCount. For example, with
            // maxCount 99, a count of 99 or 100 shows it.
            if (Count >= item.maxCount && !isGearUpgradeMenu)
            {
                FullStackMark.SetActive(true);
            }
            else
            {
                FullStackMark.SetActive(false);
			}
        }

        public void SetCountTextHidden(bool hidden)
        {
            AssertInitialized();

            CountTextHidden = hidden;
            CountText.gameObject.SetActive(!hidden);
        }

        /// <summary>
        /// Selection mode. It shows "selected/held", for example "3/10", and shows the decrease
        /// button only while something is selected.
        /// </summary>
        public void SetCount(int nSelectedCount, int nHasCount)
        {
            AssertInitialized();

            Count = nHasCount;
            if(nSelectedCount > 0)
            {
                DecreaseButtonObject.SetActive(true);
                // With one held, the text stays empty even while selected, matching the
                // single-count rule above.
                CountText.text = Count != 1 ? string.Format("{0}/{1}", nSelectedCount, Count) : string.Empty;
            }
            else
            {
                DecreaseButtonObject.SetActive(false);
                // With nothing selected it falls back to the plain count, which may also show the
                // full-stack mark.
                SetCount(nHasCount);
            }
        }

        public bool IsIconFor(IconInfo iconInfo)
        {
            if (!(iconInfo is InvenIconInfo))
            {
                return false;
            }

            InvenIconInfo invenItemInfo = (InvenIconInfo)iconInfo;

            // An icon matches only when both the ID and the count are equal, so the same item with
            // a different count is a different icon.
            if (invenItemInfo.GetItemID().Equals(ItemID) && Count == invenItemInfo.GetCount())
            {
                return true;
            }

            return false;
        }

        public void UpdateBadgeForHaving(IconInfo iconInfo)
        {
            InvenIconInfo invenItemIconInfo = iconInfo as InvenIconInfo;

            if (invenItemIconInfo == null)
            {
                throw new FFException(string.Format("IconInfo({0}) is not {1}", typeof(IconInfo), typeof(InvenIconInfo)));
            }

            Item item = Contexts.GameData.GetItem(invenItemIconInfo.GetItemID());

            WorldEntity itemEntity = Contexts.World.GetItemEntity(item.id);


            GameEnums.ItemCategory itemCat = item.Category;

            if(itemCat == GameEnums.ItemCategory.GEAR_POT)
            {
                var itemCount = Contexts.World.GetInvenItemCount(item.id);
                // Integer division gives how many full sets of gpCount the held amount makes. For
                // example, 25 held with gpCount 10 gives 2. A gpCount of 0 would throw.
                var jackCount = itemCount / item.gpCount;

                SetBadge(ViewType.Alert, jackCount);
            }
            else
            {
                // Other items show a "new" badge of 1 or 0 from the world entity's new-added flag.
                SetBadge(ViewType.New, itemEntity.IsWorldConfNewAdded() ? 1 : 0);
            }
        }

        private void UpdateWisemanIconPanel()
        {
            // The previous adviser badge goes back to the pool first, so items without one show
            // none.
            SPAPool.Return(ref _wisemanIcon);

            Item item = Contexts.GameData.GetItem(ItemID);

            if (string.IsNullOrEmpty(item.WisemanIconID))
			{

				return;
			}

            _wisemanIcon = SPAPool.GetUI(UI_ICON_SPA, "IconComponent/ScoreIconComponent/WisemanIcons/" + item.WisemanIconID, WisemanPanel.transform);

            if (_wisemanIcon != null)
            {
                _wisemanIcon.gameObject.SetActive(true);
            }
        }

        public void AddIDToBadgeList(BadgeIDsToTurnOff badgeIDsToTurnOff)
        {
            if (Contexts.World.GetItemEntity(ItemID).IsWorldConfNewAdded())
            {
                badgeIDsToTurnOff.itemIDs.Add(ItemID);
            }
        }

        private void UpdateFramePanel()
        {
            SPAPool.Return(ref _frame);

            Item item = Contexts.GameData.GetItem(ItemID);

            // An Error grade maps to the "DEFAULT" frame, and any other grade uses its enum name
            // as the asset name.
            string gradeName = ((int)item.GradeName == (int)GradeName.NULL_VAL) ? "DEFAULT" : item.GradeName.ToString();

            _frame = SPAPool.GetUI(UI_ICON_SPA, "IconComponent/ItemIconComponent/Frames/" + gradeName, FramePanel.transform);
            _frame.gameObject.SetActive(true);
        }

        private void UpdateBackgroundPanel()
        {
            SPAPool.Return(ref _background);

            Item item = Contexts.GameData.GetItem(ItemID);

            string gradeName = ((int)item.GradeName == (int)GradeName.NULL_VAL) ? "DEFAULT" : item.GradeName.ToString();

            _background = SPAPool.GetUI(UI_ICON_SPA, "IconComponent/ItemIconComponent/Backgrounds/" + gradeName, BackgroundPanel.transform);
            _background.gameObject.SetActive(true);
        }

		private void UpdateCatIconPanel()
		{
			SPAPool.Return( ref _catIcon );

			Item item = Contexts.GameData.GetItem(ItemID);
			// A category-specific icon takes priority, and the region icon is the fallback.
			string catIconPath = null;

            switch ((GameEnums.ItemCategory)item.Category)
            {
                case ItemCategory.REINFORCEMENT_BOOST_DROP:
					catIconPath = item.RBDCatIconPath;
					break;
            }

			// Items in the DEFAULT region get no region icon.
			if (string.IsNullOrEmpty(catIconPath) && item.Region != Region.NONE)
			{
				catIconPath = string.Format("IconComponent/UnitIconComponent/RegionIcons/{0}", item.Region);
			}

			if (!string.IsNullOrEmpty(catIconPath))
			{
				_catIcon = SPAPool.GetUI(UI_ICON_SPA, catIconPath, CatIconPanel.transform);
				_catIcon.gameObject.SetActive(true);
			}
		}		

        private System.Action<int> m_funcOnClickIncrease;
        private System.Action<int> m_funcOnClickDecrease;
        public PointerClickEvent PointerClickDecItemCountEvent;
        public GameObject FullStackMark;
        public GameObject CashItemEffect;
        public GameObject WisemanPanel;
        protected ObjectFromSPA _wisemanIcon;

        public void SetupButtonListener(System.Action<int> funcOnClickIncrease, System.Action<int> funcOnClickDecrease)
        {
            // Clicking the icon body increases the amount, and the separate decrease button's
            // handler removes from it. Both report Index so the owner can tell which slot it was.
            PointerClickEvent.AddListener( OnPointerClickIncItemCount );

            m_funcOnClickIncrease = funcOnClickIncrease;
            m_funcOnClickDecrease = funcOnClickDecrease;
        }

        public void OnPointerClickIncItemCount(PointerEventData eventData)
		{
            if( m_funcOnClickIncrease != null )
            {
                m_funcOnClickIncrease ( Index );
            }
		}

        public void OnPointerClickDecItemCount(PointerEventData eventData)
        {
            PlaySfx(ClickSfxID);
            PointerClickDecItemCountEvent.Invoke(eventData);
            if (m_funcOnClickDecrease != null)
            {
                m_funcOnClickDecrease(Index);
            }
        }

        public override void CleanUp()
        {
            base.CleanUp();

            // Pooled icons are reused, so the selection button must start hidden.
            DecreaseButtonObject.SetActive(false);

            SPAPool.Return(ref _frame);
            SPAPool.Return(ref _background);
            SPAPool.Return(ref _wisemanIcon);

            ItemID = null;
            Count = 0;
        }
	}
}
