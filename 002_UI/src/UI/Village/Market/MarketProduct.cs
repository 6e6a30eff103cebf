/*
 * Shows one market product slot: the product icon, a price with its currency thumbnail, and the
 * sold-out and locked states. Icon taps go to a buy bridge. Initialize finds the product's world
 * entity by GUID and reads its state to build the icon and price panel. It then registers the slot
 * as a listener on that entity, so OnWorldMarketPrdInst can refresh the sold-out state later.
 * UpdatePricePanel reads the same state again to redraw the price. Clear and OnDestroy give the
 * pooled icon and the cached price image back, and OnDestroy also removes the listener.
 */
using DG.Tweening;
using FF;
using static FF.GameInst;
using static FF.Res.Market;
using FF.Types;
using FF.Types.Valu;
using FF.World.Market;
using GameData.JsonObject;
using GameEnums;
using Meta;
using System;
using UI.ButtonComponents;
using UI.Icons;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utilities;
using ButtonComponents;
using Text = UnityEngine.UI.Text;

namespace UI.Village.Market
{
	public class MarketProduct : MonoBehaviour, IWorldMarketPrdInstListener
	{
		#region fields
		/// <summary>
		/// Stays empty until Initialize runs. A non-empty value marks the slot as initialized and
		/// is the key for finding the world entity on every refresh and on destroy.
		/// </summary>
		private string m_strMarketProductGUID = string.Empty;

		#region inspector
		[SerializeField] private Transform m_kIconBase;
		[SerializeField] private Transform m_kCurrencyImageBase;
		[SerializeField] private Text m_kPriceText;
		[SerializeField] private GameObject m_kSoldOutObject;
		[SerializeField] private GameObject m_kProductObject;
		[SerializeField] private GameObject m_kDiscountAlertObject;
		[SerializeField] private Text m_kDiscountPercentText;
		[SerializeField] private ParticleSystem m_kRefreshParticleSystem;
		[SerializeField] private GameObject m_kLockedPanel;
		[SerializeField] private GameObject m_kNormalPanel;
		[SerializeField] private GameObject m_kDefaultBg;
		[SerializeField] private GameObject m_kUnitBg;
		#endregion inspector

		// menoer members
		private IValuIcon m_kValuIcon;
		private GameObject m_kPriceIconImage;
		private MarketBuyProcessBridge m_kBuyProcessBridge;
		private EMarketType m_eMarketType;

		#endregion fields

		#region methods
		public void Initialize(EMarketType eMarketType, string strMarketProductGUID, MarketBuyProcessBridge kBuyBridge, bool bIsReroll)
		{
			// Initialize is one-shot: once the GUID is set, a second call throws instead of
			// registering the slot on the entity a second time.
			if(false == string.IsNullOrEmpty(m_strMarketProductGUID)) { throw new System.Exception("reusing Initialize not supported."); }

			m_eMarketType = eMarketType;

			m_strMarketProductGUID = strMarketProductGUID;

			m_kBuyProcessBridge = kBuyBridge;

            var entity = Contexts.World.GetMarketPrdEntity(m_strMarketProductGUID);
            MarketPrdState kMarketProductState = entity.GetMarketPrdState();
			GameData.JsonObject.MarketPrd kMarketProduct = kMarketProductState.dMarketPrd;

			// Sold out once the bought count reaches the limit. For example, boughtCnt 3 with
			// LimitCount 3 is sold out, but 2 with 3 is not.
			bool bIsSoldOut = (kMarketProductState.boughtCnt >= kMarketProductState.LimitCount);
            bool bIsDiscountProduct = false;

			m_kDiscountAlertObject.SetActive(false);
			SetSoldOut(bIsSoldOut);
			// Slots start unlocked. The owning special market decides locking afterwards through
			// SetLocked.
			SetLocked(false);

			SetupIcon(kMarketProduct.valu);
			SetupLockIcon();
			SetupDiscountAlert(bIsDiscountProduct);
			SetupPricePanel(kMarketProductState);

			if(bIsReroll)
			{
                // The refresh particle plays only for slots created as part of a reroll.
                m_kRefreshParticleSystem.Play();
			}

            // add worldPrdInstListener
            entity.AddWorldMarketPrdInstListener(this);
        }

		/// <summary>
		/// On the first call, takes an icon from the pool, parents it under the icon base, wires
		/// taps to the buy popup and picks the unit or default background by category. Later calls
		/// only swap the value on the existing icon, so the backgrounds keep their first setting.
		/// </summary>
		private void SetupIcon(ValuObj kValuObj)
		{
			Icon kIcon = null;
			if(null == m_kValuIcon)
			{
				kIcon = IconPool.Instance.Get(kValuObj);
				kIcon.transform.SetParent(m_kIconBase, false);
				kIcon.gameObject.SetActive(true);
				kIcon.TouchPanel.SetActive(true);
				kIcon.PointerClickEvent.AddListener(OnClickIcon);
				m_kValuIcon = (IValuIcon)kIcon;

				m_kDefaultBg.SetActive(kValuObj.Category != Category.UNT);
				m_kUnitBg.SetActive(kValuObj.Category == Category.UNT);
			}
			else
			{
				m_kValuIcon.SetValuObj(kValuObj);
			}
		}

		/// <summary>
		/// Only special-stuff markets get a click handler on the locked panel's button, which
		/// explains the unlock requirement with a toast.
		/// </summary>
		private void SetupLockIcon()
		{
			if(EMarketType.STUFF_SPECIAL != m_eMarketType)
			{
				return;
			}
			ButtonComponents.BaseButton kLock = m_kLockedPanel.GetComponentInChildren<ButtonComponents.BaseButton>();
			if(kLock != null)
			{
				kLock.onClick.AddListener(OnClickLockIconButton);
			}
		}

		/// <summary>
		/// The same HasConsumable result drives both the currency image call and the price text
		/// colour.
		/// </summary>
		private void SetupPricePanel(MarketPrdState mps)
		{
			bool bHasConsumable = Contexts.World.HasConsumable(mps.PriceValu);
			SetPriceCurrencyImage(bHasConsumable, mps.PriceValu);
			SetPriceText(bHasConsumable, mps.PriceValu);
		}

		private void SetupDiscountAlert(bool bIsDiscountProduct)
		{
			if(bIsDiscountProduct)
			{
				m_kDiscountPercentText.text = "64%";
			}
			m_kDiscountAlertObject.SetActive(bIsDiscountProduct);
		}

		public void SetSoldOut(bool bIsSoldOut)
		{
			m_kSoldOutObject.SetActive(bIsSoldOut);
			// 일단 가려진 부분은 없에도록 변경 (보이지 않는 곳에서 Player 가 아이콘을 누를 수도 있기 때문에)
			m_kProductObject.SetActive(true);
		}

		/// <summary>
		/// The locked and normal panels are opposite states: exactly one of them is active.
		/// </summary>
		public void SetLocked(bool value)
		{
			m_kLockedPanel.SetActive(value);
			m_kNormalPanel.SetActive(!value);
		}

		private void SetPriceCurrencyImage(bool bHasConsumable, ValuObj kPriceValuObj)
		{
			// Takes a thumbnail object for the price's currency from the common game object cache
			// and parents it under the currency base. Clear and OnDestroy return it to that same
			// cache.
			m_kPriceIconImage = FF.GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Get(
                kPriceValuObj.GetIconThumbnailAssetBundleName(),
				kPriceValuObj.GetIconThumbnailPath(),
				null, false);
			m_kPriceIconImage.transform.SetParent(m_kCurrencyImageBase.transform, false);
		}

		/// <summary>
		/// Reads the product state again by GUID and redraws both sold-out and price. The listener
		/// callback, by contrast, refreshes sold-out only.
		/// </summary>
		public void UpdatePricePanel()
		{
            var worldEntity = Contexts.World.GetMarketPrdEntity(m_strMarketProductGUID);
            MarketPrdState kMarketProductState = worldEntity.GetMarketPrdState();

            bool bIsSoldOut = (kMarketProductState.boughtCnt >= kMarketProductState.LimitCount);
			SetSoldOut(bIsSoldOut);
			SetupPricePanel(kMarketProductState);
		}

		private void SetPriceText(bool bHasConsumable, ValuObj kPriceValuObj)
		{
			// The price amount is cast to int before formatting, so any fraction is dropped.
			int nCount = (int)kPriceValuObj.GetCount();
			// 엠바시 코인인 경우 단위 표시
			if(kPriceValuObj.CRN != null && kPriceValuObj.CRN.amount != 0 && kPriceValuObj.CRN.Type == CrnType.EmbassyCoin)
			{
				m_kPriceText.text = FFInteger.FormattedStr(nCount, FFInteger.FormatType.SmallUnitLowercase);
			}
			else
			{
				m_kPriceText.text = FFInteger.FormattedStr(nCount);
			}

			// White means the player holds the price value; red means they do not.
			if(bHasConsumable)
			{
				m_kPriceText.color = Color.white;
			}
			else
			{
				m_kPriceText.color = Color.red;
			}
		}

		#endregion methods

		#region events

		/// <summary>
		/// Asks the buy bridge to open the purchase popup for this slot's market type and GUID.
		/// </summary>
		private void OnClickIcon(PointerEventData kEventData)
		{
			m_kBuyProcessBridge.OpenBuyPopup(m_eMarketType, m_strMarketProductGUID);
		}

		private void OnClickLockIconButton()
		{
            // The toast depends on the special market set open now. A set with a region names that
            // region's text; a set without a region gets the generic embassy message.
            string cmTypeID = Contexts.World.GetSpecialMarketSetForNow().oContOpen.cmTypeID;
            var marketSet = Contexts.GameData.GameData.Get<GameData.JsonObject.MarketSet>(cmTypeID);

            if(marketSet.region != null)
            {
                GameData.JsonObject.Region region = Contexts.GameData.Get<GameData.JsonObject.Region>(marketSet.region);
                UIOpener.OpenToastMessage("TOASTMSG_MARKET_OPEN_NEED_REGION_LEVEL", region.NameText);
            }
            else
            {
                //마켓 오픈 필요 엠바시 대사관 레벨이 랜덤이라 따로 지역명을 명시하지 않습니다.
                UIOpener.OpenToastMessage("TOASTMSG_MARKET_OPEN_NEED_EMBASSY_LEVEL");
            }
		}

		#endregion events

		#region interface IWorldMarketPrdInstListener
		/// <summary>
		/// Called by the entity this slot registered on in Initialize. Unity's destroyed-object
		/// check returns early if the component was already destroyed when the callback arrives.
		/// </summary>
		public void OnWorldMarketPrdInst(WorldEntity entity, FF.Res.Market.MarketPrd inst, int order)
		{
			// MarketSpecialStuff 에서 구매 및 리롤이 모두 일어난 시점에서 UpdateMarketProductPrice 호출. 즉, 중복 호출 방지
			if (!this)
				return;

            // Only the sold-out state is refreshed here; price and price colour are left to
            // UpdatePricePanel.
            var worldEntity = Contexts.World.GetMarketPrdEntity(m_strMarketProductGUID);
            MarketPrdState kMarketProductState = worldEntity.GetMarketPrdState();

            bool bIsSoldOut = (kMarketProductState.boughtCnt >= kMarketProductState.LimitCount);
			SetSoldOut(bIsSoldOut);
		}
		#endregion

		/// <summary>
		/// Returns the pooled icon and the cached price image but leaves the entity listener in
		/// place. OnDestroy repeats these returns and also unregisters.
		/// </summary>
		public void Clear()
		{
			if(m_kValuIcon != null)
			{
				IconPool.Return((Icon)m_kValuIcon);
				m_kValuIcon = null;
			}

			if(m_kPriceIconImage != null)
			{
				FF.GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Return(m_kPriceIconImage);
				m_kPriceIconImage = null;
			}
		}

        protected void OnDestroy()
        {
            m_kIconBase = null;
            m_kCurrencyImageBase = null;
            m_kPriceText = null;
            m_kDiscountAlertObject = null;
            m_kDiscountPercentText = null;

			if(m_kValuIcon != null)
			{
				IconPool.Return((Icon)m_kValuIcon);
				m_kValuIcon = null;
			}

			if(m_kPriceIconImage != null)
			{
				FF.GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Return(m_kPriceIconImage);
				m_kPriceIconImage = null;
			}

            // Null-conditional because the entity may no longer exist when the slot is destroyed.
            Contexts.World.GetMarketPrdEntity(m_strMarketProductGUID)?.RemoveWorldMarketPrdInstListener(this);
        }
	}
}
