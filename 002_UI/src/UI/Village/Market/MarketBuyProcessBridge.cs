/*
 * Carries one market purchase from tapping a product to finishing the purchase. OpenBuyPopup
 * remembers the product GUID and market type and opens the buy popup with this bridge.
 * OnClickBuyButton then checks the price against what the user holds, and crystal prices go
 * through a confirmation popup before the purchase request. When a purchase finishes, the price
 * currency picks the sound, the panels are told to update through FuncUpdateMarketProducts, and
 * the remembered GUID, type and currency are reset. Because these fields are shared across the
 * steps, OpenBuyPopup has to run before the buy-button handlers.
 */
using System;
using DG.Tweening;
using FF;
using FF.GameLog;
using FF.GameLog.LogData;
using FF.Res;
using FF.World;
using FF.World.Market;
using UI.Village.Market;
using GameData;
using GameData.JsonObject;
using Controllers;
using FENVOLIA.Backend;
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.Village.Market
{
    public partial class MarketBuyProcessBridge
    {
        private EMarketType m_eMarketType;

        /// <summary>
        /// GUID of the product being bought. OpenBuyPopup sets it, and it is reset to empty after a
        /// finished purchase and in Destroy.
        /// </summary>
        private string m_strMarketProductGUID = string.Empty;

        // 구매 시 재화 종류에 따른 SFX 결정
        private CrnType m_eProductPriceType = CrnType.none;

        #region Public Methods

        /// <summary>
        /// Receives a market type and a reroll flag. Initialize sets a no-op, so the property can
        /// be invoked before a panel assigns a real handler; Destroy sets it to null.
        /// </summary>
        public Action<EMarketType, bool> FuncUpdateMarketProducts { get; set; }

        #endregion

        #region Methods

        public void Initialize()
        {
            FuncUpdateMarketProducts = delegate(EMarketType eType, bool bIsReroll)
            {
                // UI 갱신용 함수
                // 빈 함수 초기화
            };
        }

        /// <summary>
        /// The popup is given this bridge, so its buy button calls back into OnClickBuyButton with
        /// the remembered GUID.
        /// </summary>
        public void OpenBuyPopup(EMarketType eMarketType, string strMarketProductGUID)
        {
            m_strMarketProductGUID = strMarketProductGUID;
            m_eMarketType = eMarketType;

            Action<GameObject> funcOnInit = delegate(GameObject go)
            {
                UIMarketBuyPopup compBuyPopup = go.GetComponent<UIMarketBuyPopup>();
                compBuyPopup.Initialize(m_strMarketProductGUID, this);
            };
            UIOpener.OpenMenuUI("ui_villagemarket", "VillageMarketPopup", funcOnInit);
        }

        public void OpenBuyAlertPopup(UIMarketBuyPopup popup)
        {
	        // A true user-config value turns off the confirmation popup, and the purchase request
	        // goes out at once.
	        bool needtoPopup = !Contexts.World.GetUserConfigBoolValue("ucfg#b#no_market_purchase_confirm_popup");
	        if (!needtoPopup)
	        {
		        OnClickBuyButtonByAlertPopup(popup);
		        return;
	        }
	        
            Action<GameObject> funcOnInit = delegate(GameObject go)
            {
                UIMarketBuyAlertPopup compBuyAlertPopup = go.GetComponent<UIMarketBuyAlertPopup>();
                // Confirming in the alert popup runs OnClickBuyButtonByAlertPopup with the
                // original buy popup.
                compBuyAlertPopup.Initialize(OnClickBuyButtonByAlertPopup, popup);
            };
            
            UIOpener.OpenMenuUI("ui_villagemarket", "BuyersGuidePopup", funcOnInit);
        }
        
        public void OnClickBuyButton(UIMarketBuyPopup popup)
        {
            // The price comes from the product's current world state, looked up through the GUID
            // remembered by OpenBuyPopup.
            MarketPrdState cState = Contexts.World.GetMarketPrdEntity(m_strMarketProductGUID).GetMarketPrdState();
            var valuObj = cState.PriceValu; // 사야하는 상품의 가격 (보석, 주화, 항아리씨앗 등등등)
            var bHasPriceValu = Contexts.World.HasConsumable(valuObj);

            // The currency type is recorded only when the price has a CRN part with a nonzero
            // amount. It later decides both the alert popup and the purchase sound.
            if (valuObj.CRN != null && valuObj.CRN.amount != 0)
            {
                m_eProductPriceType = valuObj.CRN.Type;
            }

            if (bHasPriceValu == false)
            {
                // 보유량이 부족한 경우에 대한 처리
                if( Contexts.World.IsUnlocked( "cashshop_open" ) == true )        // 상점이 해금된 경우
                {
                    // Only a crystal shortage offers a shortcut: confirming closes the buy popup
                    // and opens the shop's jewel tab.
                    if( valuObj.Category == FF.Types.Valu.Category.CRN
                        && valuObj.CRN.Type == CrnType.crystal )
                    {
                        // 팝업띄우고, 확인 버튼 누르면 상점 화면 가기
                        UnityAction funcUnityAction = delegate
                        {
							popup.Close();
                            UITempNavigator.Shortcut_ShopJewelTab();
                        };

                        Action<GameObject> funcPopupOnInit = delegate(GameObject ui)
                        {
                            ui.GetComponent< MsgPopup >().SetButtonText( MsgPopup.ButtonFlag.OK,
                             "INAPPSHOP_BTN_HOTLINK" );
                        };

                        UIOpener.OpenMessageBox( "POPUP_LACK_DIA_TITLE", "POPUP_LACK_DIA_DESC"
                         ,MsgPopup.ButtonFlag.OK, funcUnityAction, funcPopupOnInit );
                    }
                }
                else
                {
                    // 팝업 없음.
                }
                // Every shortfall ends here without a request. When the cash shop is locked, or
                // the currency is not crystal, nothing is shown.
                return;
            }

            // Crystal purchases may need confirmation (see OpenBuyAlertPopup); other currencies
            // are requested directly.
            if (m_eProductPriceType == CrnType.crystal)
            {
                // 결제 Alert 처리
                OpenBuyAlertPopup(popup);
            }
            else
            {
                // 상품 구매 요청
                RequestBuyMarketProduct(m_strMarketProductGUID, popup);
            }
        }

        public void OnClickBuyButtonByAlertPopup(UIMarketBuyPopup popup)
        {
            RequestBuyMarketProduct(m_strMarketProductGUID, popup);
        }

        /// <summary>
        /// Plays the currency sound, then updates the panel of the market bought from. The normal
        /// and special stuff markets also update each other, so a purchase in one refreshes the
        /// counts in the other.
        /// </summary>
        private void OnFinishBuyProcess()
        {
            PlayBuySfxByCurrencyType();

            FuncUpdateMarketProducts(m_eMarketType, false);

            switch (m_eMarketType)
            {
                // 일반 상점의 경우, 그날 해당 아이템을 사면 특별 상점 또한 count갱신 되는 처리가 있음.
                case EMarketType.STUFF_NORMAL:
                {
                    FuncUpdateMarketProducts(EMarketType.STUFF_SPECIAL, false);
                    break;
                }
                case EMarketType.STUFF_SPECIAL:
                {
                    FuncUpdateMarketProducts(EMarketType.STUFF_NORMAL, false);
                    break;
                }

                // 그 외 마켓에서의 처리는 MarketProduct의 JsonObject 데이터 정보만 갱신한다. (함수 자체는 계속 돌아감)
                // 동일한 상품을 바로 재구매 할 수 없도록 처리. (RequestBuyMarketProduct 함수의 매개변수 참고) 
            }

            // Clearing the GUID and type keeps a later click from reusing this finished purchase.
            m_strMarketProductGUID = string.Empty;
            m_eMarketType = EMarketType.NONE;

            // 견습자 계정의 경우 1회 실행 후 초기화하여 EClea_market_001에서 팝업이 다시 뜨는것을 방지함
            m_eProductPriceType = CrnType.none;
        }

        private WorldEntity GetMarketPrdEntity(string strMarketProductGUID)
        {
            if (string.IsNullOrEmpty(strMarketProductGUID))
                return null;

            return Contexts.World.GetMarketPrdEntity(strMarketProductGUID);
        }

        /// <summary>
        /// 상품 구매 시 사용한 화폐 종류에 대한 사운드 분기 처리
        /// </summary>
        private void PlayBuySfxByCurrencyType()
        {
            if (m_eProductPriceType == CrnType.crystal)
            {
                AudioController.PlaySFX("UI_USE_CRYSTAL");   
            }
            else if (m_eProductPriceType == CrnType.gold)
            {
                AudioController.PlaySFX("UI_USE_GOLD");                
            }
        }

        #endregion

        #region System Methods

        /// <summary>
        /// After this, FuncUpdateMarketProducts is null rather than the no-op that Initialize sets.
        /// </summary>
        public void Destroy()
        {
            m_strMarketProductGUID = string.Empty;
            FuncUpdateMarketProducts = null;
        }

        #endregion
    }
}
