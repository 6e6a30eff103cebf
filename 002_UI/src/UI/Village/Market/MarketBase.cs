/*
 * Runs one market panel for a market set. Initialize asks the world context to open the set, and
 * only when that callback returns does the panel show products, update the reroll button and let
 * Update refresh the remaining-time text. Subclasses fill in ShowMarketProducts and keep their
 * product GameObjects in the shared dictionary, keyed by product GUID. Rerolling compares the open
 * ID stored on the market-set entity with the open ID of the current content-open instance; when
 * they differ, the refresh is free and no confirmation popup is shown. Each reroll hides the panel
 * behind the loading curtain and rebuilds the world's product entities from the server response
 * before redrawing.
 */
using System;
using System.Collections.Generic;
using Controllers;
using FF;
using FF.GameOpera.JsonObject;
using FF.Res;
using FF.World;
using GameData;
using GameData.JsonObject;
using FENVOLIA.Backend;
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.Village.Market
{
    public abstract class MarketBase : MonoBehaviour
    {
        /// <summary>
        /// Products per shelf row. Subclasses move to another shelf each time their count of newly
        /// created products reaches a nonzero multiple of this value.
        /// </summary>
        protected const int LIMIT_HORIZONTAL_PRODUCT_COUNT = 4;

        [SerializeField]
        private LocalizedText m_kSubTitleText;
        [SerializeField]
        protected Text m_kRemainTimeText;
        [SerializeField]
        protected GameObject m_kLoadingCurtainObject;

        /// <summary>
        /// Handed to every created product, so all purchases from this panel go through one shared
        /// bridge.
        /// </summary>
        protected MarketBuyProcessBridge m_kBuyBridge;

        protected string m_strMarketSetID;
        /// <summary>
        /// Maps each product GUID to its GameObject on screen. It is created in Initialize and set
        /// to null in OnDestroy.
        /// </summary>
        protected Dictionary<string, GameObject> m_dicMarketProducts;

        /// <summary>
        /// Update refreshes the time text only while this is REQUEST_FINISH, so the timer does not
        /// run while an open or reroll request is in flight.
        /// </summary>
        protected ERequestRerollState m_eRequestRerollState;

        protected Action m_funcUpdateMarketSetID;

        /// <summary>
        /// Colors for the remaining-time text: _white while more than 3600 is left, _red at or
        /// below that (see RefreshTimeLeft).
        /// </summary>
        protected Color _red = new Color32(0xFF, 0x68, 0x4B, 0xFF);
        protected Color _white = new Color32(0xDB, 0xD9, 0xD3, 0xFF);

        public UI.ButtonComponents.DarkableButton RerollButton;

        /// <summary>
        /// Must run before anything else on the panel, because it creates the product dictionary
        /// that the other members read.
        /// </summary>
        public virtual void Initialize(string strMarketSetID, MarketBuyProcessBridge kBrdige)
        {
            m_strMarketSetID = strMarketSetID;
            m_kBuyBridge = kBrdige;

            m_dicMarketProducts = new Dictionary<string, GameObject>();

            m_kLoadingCurtainObject.SetActive(false);

            MarketSet cMarketSet = Contexts.GameData.Get<MarketSet>(strMarketSetID);
            ContOpenInst cCOInst = Contexts.World.GetMarketSetCOInstNow(cMarketSet.id);

            m_eRequestRerollState = ERequestRerollState.REQUEST_START;
            // Products are shown only inside this callback, once the set has been opened for the
            // current content-open instance's open ID.
            Contexts.World.CallMarketOpenSet(cMarketSet, cCOInst.openID, delegate(MarketOpenSet res)
            {
                // Unity's overloaded == makes a destroyed component compare equal to null, so a
                // callback that arrives after the panel is gone does nothing.
                if (this == null) return;

                m_eRequestRerollState = ERequestRerollState.REQUEST_FINISH;
                m_kLoadingCurtainObject.SetActive(false);
                
                ShowMarketProducts();
                UpdateRerollButton();
            });

            // Runs at once on the current world data, and again in the callback after the set is
            // open.
            UpdateRerollButton();
        }

        public virtual void ShowMarketProducts(bool bIsReroll = false)
        {
        }

        protected virtual void Update()
        {
            // Called every frame, but does nothing until the open or reroll request has finished.
            if (m_eRequestRerollState == ERequestRerollState.REQUEST_FINISH)
            {
                RefreshTimeLeft();
            }
        }

        protected virtual void RefreshTimeLeft()
        {
            if (string.IsNullOrEmpty(m_strMarketSetID))
                return;
            
            // Without a market-set entity there is nothing to time, so the text keeps its previous
            // value.
            var entMS = Contexts.World.GetMarketSetEntity(m_strMarketSetID);
            if (entMS == null)
                return;

            // 리롤 완료 시 UI 갱신을 위해 추가
            IsNeedResfresh();

            // Example: edT 5000 and start game time 1400 leave 3600, which is not above 3600, so
            // the text turns red. A negative difference is clamped to 0.
            ContOpenInst setCOI = Contexts.World.GetMarketSetCOInstNow(m_strMarketSetID);
            double startGameTime = Contexts.Start.startGameTime.Value;
            double leftSecond = Math.Max(0, setCOI.edT - startGameTime);

            string strResetTime = Utilities.TextFormatter.FormatTimeStringByInGame(leftSecond);

            // The color is assigned only when it changes, not on every frame.
            if (leftSecond > 3600 && m_kRemainTimeText.color != _white)
            {
                m_kRemainTimeText.color = _white;
            }
            else if (leftSecond <= 3600 && m_kRemainTimeText.color != _red)
            {
                m_kRemainTimeText.color = _red;
            }

            m_kRemainTimeText.text = strResetTime;
        }
        /// <summary>
        /// True when the open ID recorded on the market-set entity differs from the content-open
        /// instance's open ID, the same test the reroll code uses to treat a refresh as free.
        /// Neither lookup is null-checked here, so both the entity and the instance must exist.
        /// </summary>
        protected bool IsNeedResfresh()
        {
            var entMS = Contexts.World.GetMarketSetEntity(m_strMarketSetID);
            var setCOI = Contexts.World.GetMarketSetCOInstNow(m_strMarketSetID);
            
            var strMSOpenID = entMS.worldMarketSetOpenID.Value;
            var strCOIOpenID = setCOI.openID;

            bool bNewID = false;
            if( strMSOpenID != strCOIOpenID )
            {
                bNewID = true;
            }
            
            return bNewID;
        }

        protected void SetSubTitleNameText(string strTextID)
        {
            m_kSubTitleText.SetText(strTextID);
        }

        /// <summary>
        /// Each product refreshes its own price panel. Subclasses call this after building their
        /// products.
        /// </summary>
        protected void UpdateMarketProductPrice()
        {
            foreach (var kv in m_dicMarketProducts)
            {
                kv.Value.GetComponent<MarketProduct>().UpdatePricePanel();
            }
        }
        
        #region Market Reroll Popup

        /// <summary>
        /// Decides how a reroll click proceeds: a free refresh goes straight to the request, a paid
        /// one needs a paid-refreshable set and refreshes left, then confirmation in a popup.
        /// </summary>
        public virtual void OnClickRerollButton()
        {
            var entMS = Contexts.World.GetMarketSetEntity(m_strMarketSetID);
            if (entMS == null)
                return;

            var strMSOpenID = entMS.worldMarketSetOpenID.Value;
            var cRCO = Contexts.World.GetMarketSetCOInstNow(m_strMarketSetID);
            if (cRCO == null)
                return;
            
            var strNewOpenID = cRCO.openID;
            
            // A different open ID means a new open period has started, so the refresh is treated
            // as free.
            var bFree = strMSOpenID != strNewOpenID;

            // 새로운 오픈 셋으로 넘어 갔으면 요청 팝업을 띄우지 않고 즉시 칸텐츠 갱신 요청
            if (bFree) // 어차피 free 요청이 다시 들어올 것임
            {
                RequestRerollMarketProduct();
                return;
            }
            
            // refresh 유료로 바뀐 경우 체크
            var cMarketSet = Contexts.GameData.Get<MarketSet>(m_strMarketSetID);
            // When the open ID is unchanged, the click goes on only if the set's IsPaidRefreshable
            // returns true; otherwise nothing happens.
            var bSetFree = cMarketSet.IsPaidRefreshable();
            if( !bFree && !bSetFree)
            {
                return;
            }
            
            // When zero or fewer refreshes are left in this open period, a toast is shown and no
            // popup opens.
            var refreshCntLeft = Contexts.World.GetMarketSetRefreshCountLeft(cRCO.openID, m_strMarketSetID);

            if ( refreshCntLeft<= 0)
            {
                // 토스트 메세지를 띄우고 중단
                UIOpener.OpenToastMessage("TOASTMSG_MARKET_REROLL_END");
                return;
            }
            
            Action<GameObject> funcOnInit = delegate(GameObject go)
            {
                UIMarketProductRerollPopup compReroll = go.GetComponent<UIMarketProductRerollPopup>();
                // The popup receives RequestRerollMarketProduct as its confirm action, so
                // confirming sends the same request a free click sends.
                compReroll.Initialize( m_strMarketSetID, RequestRerollMarketProduct);
            };

            UIOpener.OpenMenuUI("ui_villagemarket", "VillageMarketGoodsResetPopup", funcOnInit);
        }

        // 리롤에서도 이 함수를 호출함
        public void RequestRerollMarketProduct()
        {
            // 로딩 커튼 활성화
            UIOpener.OpenLoadingUI("ContTest/market/refreshSet");
            // Stops Update from ticking the timer and hides the products until the response
            // arrives.
            m_eRequestRerollState = ERequestRerollState.REQUEST_START;
            m_kLoadingCurtainObject.SetActive(true);

            WorldEntity cMSE = Contexts.World.GetMarketSetEntity(m_strMarketSetID);
            string newOpenID = Contexts.World.GetMarketSetCOInstNow(m_strMarketSetID).openID;
            // bFree is fixed here, before sending, and the callback captures it together with the
            // entity and the new open ID.
            bool bFree = cMSE.worldMarketSetOpenID.Value != newOpenID;
            FF.GameLog.LogData.shop.shop_reset shopResetLog = new FF.GameLog.LogData.shop.shop_reset(m_strMarketSetID);

            var args = Contexts.World.GetMarketRefreshSetArgs(m_strMarketSetID);
            var cMarketSet = Contexts.GameData.Get<MarketSet>(m_strMarketSetID);
            
            // The same callback handles both success and failure of the refreshSet request.
            ReqGroup reqGroup = new ReqGroup(new System.Action<L3FuncRes>( delegate( L3FuncRes l3FuncRes )
            {
                // The loading UI is closed with the same key it was opened with, whether the
                // request succeeded or failed.
                UIOpener.CloseLoadingUI("ContTest/market/refreshSet");

                MarketRefreshSet res = FuncHelper.FuncResFromL3Res<MarketRefreshSet> (l3FuncRes );

                // Village/World Ctx.. ApplyChange
                if (res.IsOK)
                {
                    Contexts.World.ApplyChanges(res);

                    // 프리미엄 일 경우 UserFlag에 적용됨 - 자유 갱신시만
                    if( bFree )
                    {
                        // Storing the new open ID makes the entity match the content-open
                        // instance, so later checks treat further rerolls in this period as paid.
                        cMSE.ReplaceWorldMarketSetOpenID(newOpenID);
                    }
                    else
                    {
                        // 로그 처리
                        FF.GameLog.GameLog.Log(shopResetLog, false);
                    }
                    
                    // All of the set's world product entities are replaced with the response's
                    // products. ShowMarketProducts then destroys GameObjects whose GUIDs are gone
                    // and creates ones for new GUIDs.
                    Contexts.World.RemoveAllMarketPrdsInSet(cMarketSet.id);
                    Contexts.World.CreateMarketPrds(res.newPrds);
                    
                    // World data is updated even if the panel was destroyed meanwhile; only the UI
                    // steps are skipped.
                    if (this != null)
                    {
                        m_eRequestRerollState = ERequestRerollState.REQUEST_FINISH;
                        m_kLoadingCurtainObject.SetActive(false);

                        AudioController.PlaySFX("UI_POSITIVE_POPUP");
                        ShowMarketProducts(true);
                        UpdateRerollButton();
                    }
                }
                else if (this != null)
                {
                    // On failure the curtain is lifted and the timer resumes, and the products
                    // already shown stay as they were.
                    m_eRequestRerollState = ERequestRerollState.REQUEST_FINISH;
                    m_kLoadingCurtainObject.SetActive(false);
                }
            }));
            // The request is queued under the market group with arguments built from the world's
            // current set state, then sent.
            reqGroup.AddReqToGroup( "market", "refreshSet", args );
            reqGroup.Send();
        }

        #endregion
        
        /// <summary>
        /// Destroys every product GameObject and then empties the dictionary, so the next
        /// ShowMarketProducts rebuilds them all.
        /// </summary>
        protected void ClearMarketProductList()
        {
            foreach (var kv in m_dicMarketProducts)
            {
                Destroy(kv.Value);
            }
            m_dicMarketProducts.Clear();
        }

        WorldEntity GetMarketPrdEntity(string strMarketProductGUID)
        {
            if(string.IsNullOrEmpty(strMarketProductGUID))
                return null;

            return Contexts.World.GetMarketPrdEntity(strMarketProductGUID);
        }

        /// <summary>
        /// The active state is written only when it actually changes.
        /// </summary>
        public virtual void SetVisible(bool bVisible)
        {
            if (gameObject.activeSelf != bVisible)
            {
                gameObject.SetActive(bVisible);
            }
        }

        /// <summary>
        /// Clears each product component but keeps its GameObject and dictionary entry, unlike
        /// ClearMarketProductList.
        /// </summary>
        public void ClearMarketProducts()
        {
            foreach (var kv in m_dicMarketProducts)
            {
                kv.Value.GetComponent<MarketProduct>().Clear();
            }
        }
        
        protected virtual void OnDestroy()
        {
            m_kSubTitleText = null;
            m_kRemainTimeText = null;
            m_kLoadingCurtainObject = null;
            m_kBuyBridge = null;

            m_funcUpdateMarketSetID = null;
            
            m_strMarketSetID = null;

            // NONE keeps Update from calling RefreshTimeLeft after cleanup.
            m_eRequestRerollState = ERequestRerollState.NONE;
            
            if(m_dicMarketProducts != null)
            {
                m_dicMarketProducts.Clear();
                m_dicMarketProducts = null;
            }
        }

        /// <summary>
        /// Runs the same cleanup as OnDestroy while the GameObject stays alive. Afterwards the
        /// product dictionary is null.
        /// </summary>
        public void ManualDestroy()
        {
            OnDestroy();
        }

        /// <summary>
        /// Makes the reroll button normal when refreshes are left in the current open period, and
        /// dark when none are. When the refresh is not free and the set is not paid-refreshable,
        /// the button is left as it is.
        /// </summary>
        protected virtual void UpdateRerollButton()
        {
            var entMS = Contexts.World.GetMarketSetEntity(m_strMarketSetID);
            if (entMS == null)
                return;

            var strMSOpenID = entMS.worldMarketSetOpenID.Value;
            var cRCO = Contexts.World.GetMarketSetCOInstNow(m_strMarketSetID);
            if (cRCO == null)
                return;
            
            var strNewOpenID = cRCO.openID;
            
            var bFree = strMSOpenID != strNewOpenID;
            
            // refresh 유료로 바뀐 경우 체크
            var cMarketSet = Contexts.GameData.Get<MarketSet>(m_strMarketSetID);
            var bSetFree = cMarketSet.IsPaidRefreshable();
            if( !bFree && !bSetFree)
            {
                return;
            }
            
            var bHasRefreshCountLeft = Contexts.World.IsMarketSetRefreshCountLeft(cRCO.openID, cMarketSet.id);

            RerollButton.SetButtonState(bHasRefreshCountLeft ? global::ButtonComponents.DarkableButtonComponents.ButtonState.NORMAL : global::ButtonComponents.DarkableButtonComponents.ButtonState.DARK, false);
        }
    }
}
