/*
 * Runs the special market shelf, built on MarketBase. Before base initialization, it hands
 * UpdateMarketSetID to the base, which swaps the market set id for the special set open now. It
 * then sets the title and the lock panels. ShowMarketProducts makes the MarketProduct slots match
 * the world's ordered product list and locks every slot past the unlocked count. It also refreshes
 * the region icon and the discount text. The slot count and unlock state come from the region's
 * embassy growth level, the world's embassy slot or unlock, or any region at embassy level 10 or
 * higher.
 */
using FF;
using static FF.Res.Market;
using GameData.JsonObject;
using GameEnums;
using Meta;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Utilities;
using Text = UnityEngine.UI.Text;

namespace UI.Village.Market
{
	/*
    오픈 상품 관련 : u3d_villagemarket.doc의 15.8 참고
	*/
	public class MarketSpecialStuff : MarketBase
	{
		#region fields
		#region inspector

		[SerializeField] private Transform m_kShelfBase;
		[SerializeField] private Transform m_kRegionImageSlot;
		[SerializeField] private Text m_kDiscountRateText;

		public GameObject LockPanel;
		public GameObject NormalPanel;
		public GameObject RightPanel;

		public Text TitleText;
		#endregion inspector

		private GameObject m_kRegionIconObject;

		#endregion fields

		#region methods
		public override void Initialize(string strMarketSetID, MarketBuyProcessBridge kBrdige)
		{
			// Assigned before base.Initialize runs, so the delegate is already in place for
			// anything the base does with it during initialization.
			m_funcUpdateMarketSetID = UpdateMarketSetID;

			base.Initialize(strMarketSetID, kBrdige);
			UpdateTitleText();

			// The lock panel and the normal and right panels are opposite states of IsUnlocked,
			// checked once during Initialize.
			LockPanel.SetActive(!IsUnlocked());
			NormalPanel.SetActive(IsUnlocked());
			RightPanel.SetActive(IsUnlocked());
		}

		private void UpdateTitleText()
        {
            GameEnums.Region region = Contexts.GameData.GameData.Get<GameData.JsonObject.MarketSet>(m_strMarketSetID).Region;

            // A set with Region NONE uses the embassy title key. Otherwise the region's enum name
            // goes into the key, so region X gives MARKET_X_TITLE_NAME.
            string key = region == GameEnums.Region.NONE ? "MARKET_EMBASSY_TITLE_NAME" : $"MARKET_{region}_TITLE_NAME";
            TitleText.text = Contexts.Meta.TextService.Get(key);
        }

        public override void ShowMarketProducts(bool bIsReroll)
		{
			// Products are built only while unlocked, but price, region image and discount text
			// are updated either way.
			if(IsUnlocked())
			{
				DisplaySpecialStuffProducts(bIsReroll);
			}
			UpdateMarketProductPrice();
			UpdateRegionImage();
			UpdateDiscountRateText();
		}

		private void DisplaySpecialStuffProducts(bool bIsReroll)
		{
			// 상품 생성 & 제거 (갱신)
			MarketProduct kProductNow = null;
			GameObject kPrefabInst = null;
			// 특수 마켓 슬롯 잠금 해제
            int nLevel = 0;
			int nSlot = 0;

			GameData.JsonObject.MarketSet marketSet = Contexts.GameData.GameData.Get<GameData.JsonObject.MarketSet>(m_strMarketSetID);
            
			// For a region set, the slot count is the marketSlot at that region's current embassy
			// growth level. For a set without a region, it is the world's embassy region market
			// slot.
			if(marketSet.region != null)
			{
                nLevel = Contexts.World.GetEmbassyRegionEntity(marketSet.region).worldEmbassyRegionGrowth.Level;
                nSlot = Contexts.GameData.GetEmbassyRegionLevel(marketSet.region, nLevel).marketSlot;
            }
			else
			{
				nSlot = Contexts.World.GetEmbassyRegionMarketSlot();
			}

			// Any region at embassy level 10 or higher guarantees at least one slot, even when the
			// lookup gave none.
			if (nSlot <= 0 && OverEmbassyLevel(10))
            {
				nSlot = 1;
			}

            List<WorldEntity> lsMarketProducts = Contexts.World.GetMarketPrdsOrdered(m_strMarketSetID);
			// Every GUID already shown starts as a deletion candidate, and each GUID still in the
			// world list is struck off. New GUIDs get a new prefab while existing slots are kept,
			// so bIsReroll affects only newly created slots.
			HashSet<string> hsDeleteProducts = new HashSet<string>(m_dicMarketProducts.Keys);
			foreach(var kEntity in lsMarketProducts)
			{
				var strMarketProductGUID = kEntity.worldMarketPrdGuid.Value;
				hsDeleteProducts.Remove(strMarketProductGUID);

				// 유효한 마켓 상품 확인
				if(false == m_dicMarketProducts.ContainsKey(strMarketProductGUID))
				{
					kPrefabInst = Contexts.Meta.AssetService.LoadAssetPrefab("ui_villagemarket", "MarketProduct").CreateInst(m_kShelfBase);
					kProductNow = kPrefabInst.GetComponent<MarketProduct>();
					kProductNow.Initialize(EMarketType.STUFF_SPECIAL, strMarketProductGUID, m_kBuyBridge, bIsReroll);
					m_dicMarketProducts[strMarketProductGUID] = kPrefabInst;
				}
			}
			// 변경된 리스트에 없는 상품 제거
            foreach (string strDeleteProduct in hsDeleteProducts)
            {
                GameObject.Destroy(m_dicMarketProducts[strDeleteProduct]);
                m_dicMarketProducts.Remove(strDeleteProduct);
            }

			var slotIndex = 0;
			// Slots are locked by the ordered product list.
			// With nSlot 2 and four products, the first two in order are unlocked and the rest
			// are locked.
			foreach(var kEntity in lsMarketProducts)
			{
				kProductNow = m_dicMarketProducts[kEntity.worldMarketPrdGuid.Value].GetComponent<MarketProduct>();
				if(slotIndex >= nSlot)
				{
					kProductNow.SetLocked(true);
				}
				else
				{
					kProductNow.SetLocked(false);
					slotIndex++;
				}	
			}
		}

		/// <summary>
		/// Replaces the region icon on each call. The old instance is destroyed first, then the
		/// prefab named after the region, or ALL for a set without a region, is created in the
		/// slot.
		/// </summary>
		private void UpdateRegionImage()
        {
            GameData.JsonObject.MarketSet marketSet = Contexts.GameData.Get<GameData.JsonObject.MarketSet>(m_strMarketSetID);

            PrefabAsset kRegionIconAssets = null;
			if(this.m_kRegionIconObject != null)
			{
				GameObject.Destroy(this.m_kRegionIconObject);
				this.m_kRegionIconObject = null;
			}
			if(marketSet.region != null)
			{
				kRegionIconAssets = Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/RegionIcon/" + marketSet.region);
			}
			else
			{
				kRegionIconAssets = Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/RegionIcon/ALL");
			}
			this.m_kRegionIconObject = kRegionIconAssets.CreateInst(m_kRegionImageSlot);
        }

		private void UpdateDiscountRateText()
		{
            GameData.JsonObject.MarketSet marketSet = Contexts.GameData.Get<GameData.JsonObject.MarketSet>(m_strMarketSetID);
			// The world's discount rate is multiplied by 100 and truncated, so 0.155 gives 15. A
			// result of zero or less clears the text.
			int iRate = (int)(Contexts.World.GetEmbassyRegionMarketDiscountRate(marketSet.Region) * 100);
			m_kDiscountRateText.text =
				( iRate > 0 ) ? Contexts.Meta.TextService.Get("MARKET_EMBASSY_REGION_DISCOUNT", iRate) : string.Empty;
		}

		private void UpdateMarketSetID()
        {
            // Ignores the current id and takes the contents type id of the special market set open
            // now.
            string cmTypeID = Contexts.World.GetSpecialMarketSetForNow().oContOpen.cmTypeID;
			m_strMarketSetID = cmTypeID;
        }

		public void OnClickLocker()
        {
            // This uses the set's Region enum. NONE gives the embassy toast; any other region is
            // named through its UNIT_REGION_ text key.
            GameEnums.Region currentRegion = Contexts.GameData.GameData.Get<GameData.JsonObject.MarketSet>(m_strMarketSetID).Region;
			if(GameEnums.Region.NONE == currentRegion)
			{
				UIOpener.OpenToastMessage("TOASTMSG_MARKET_OPEN_NEED_EMBASSY_LEVEL");
				return;
			}

			string strRegionNameKey = $"UNIT_REGION_{currentRegion}";

            UIOpener.OpenToastMessage("TOASTMSG_MARKET_OPEN_NEED_REGION_LEVEL", Contexts.Meta.TextService.Get(strRegionNameKey));
		}

        /// <summary>
        /// Unlocked when any region has embassy level 10 or higher. Otherwise, a region set needs a
        /// positive marketSlot at its region's current level, and a set without a region needs the
        /// world unlock embassy_region_market_slot_1.
        /// </summary>
        private bool IsUnlocked()
        {
			if(OverEmbassyLevel(10))
			{
				return true;
			}
            GameData.JsonObject.MarketSet marketSet = Contexts.GameData.GameData.Get<GameData.JsonObject.MarketSet>(m_strMarketSetID);
			if(marketSet.region != null)
			{
				int nLevel = Contexts.World.GetEmbassyRegionEntity(marketSet.region).worldEmbassyRegionGrowth.Level;
				int nSlot = Contexts.GameData.GetEmbassyRegionLevel(marketSet.region, nLevel).marketSlot;
				return 0 < nSlot;
			}

            return Contexts.World.IsUnlocked("embassy_region_market_slot_1");
        }

		protected override void OnDestroy()
		{
			base.OnDestroy();
			m_kShelfBase = null;
		}

		public void OnClickLockedSlot()
		{}

		protected override void RefreshTimeLeft()
		{
			base.RefreshTimeLeft();
		}

		protected override void UpdateRerollButton()
		{
			
		}

		/// <summary>
		/// Walks every Region enum value and skips those with no world entity. Returns true as soon
		/// as one entity's growth Level is at least the given level.
		/// </summary>
		private bool OverEmbassyLevel(int level)
		{
			foreach (GameEnums.Region region in System.Enum.GetValues(typeof(GameEnums.Region)))
			{
            	var entity = Contexts.World.GetEmbassyRegionEntity(region);
				if(entity == null)
				{
					continue;
				}
            	int nLevel = entity.worldEmbassyRegionGrowth.Level;
            	if(level <= nLevel)
				{
					return true;
				}
			}
			return false;
		}
		#endregion methods
	}
}
