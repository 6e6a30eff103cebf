/*
 * Drives one shop product cell. For OpenInstID, it finds the open instance through
 * Contexts.Start.GetOpenInstWithInstPrefix, reads the ShopPrd record keyed by the instance's
 * cmTypeID, and fills the name, text, tag, countdown, purchase-limit and price widgets that Awake
 * finds by child name. Start sets up the buy button and then runs SetGoodsInfo and Refresh.
 * OnEnable and OnDisable add and remove the item as a listener for server responses and
 * IMarketItemEvent events. Update redraws the countdown each frame and asks section controllers to
 * refresh once the stored end time has passed.
 */
using System.Collections.Generic;
using GameData.JsonObject;
using UnityEngine;
using FF.GameOpera.JsonObject;
using FF.Types.Valu;
using GameEnums;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Utilities;

namespace UI.Market
{
    [System.Obsolete]
    public class MarketItem : MonoBehaviour, IWorldProxyAnyServerRespListener, IMarketItemEvent
    {
        /// <summary>
        /// Instance prefix that every product lookup in this class keys on; on tordenix builds
        /// Awake already queries it, so it must be set before Awake.
        /// </summary>
        public string OpenInstID;
        [SerializeField]
        protected UIProductGoodsInfo m_kUIProductGoodsInfo;
        /// <summary>
        /// Opera hash at the last full redraw; it starts null, so the first Refresh that finds an
        /// available product always does a full redraw.
        /// </summary>
        protected string _curOperaHash = null;

        /// <summary>
        /// End time of the current open instance, in the same units as startGameTime; it stays 0
        /// until Refresh sets it.
        /// </summary>
        protected double _endTime;

        protected LocalizedText _nameText;
        protected LocalizedText _text1;
        protected LocalizedText _text2;
        protected LocalizedText _text3;
        protected LocalizedText _text4;
        protected LocalizedText _text5;
        protected LocalizedText _timeLeftText;
        protected LocalizedText _buyCountText;
        protected LocalizedText _discountText;
        protected LocalizedText _limitBuyCountInfoText;
        protected UnityEngine.UI.Text _amountText;

        protected GameObject _discountFlag;
        protected GameObject _buyButtonGO;
        protected GameObject _inAppButtonGO;

        protected SimpleBuyButton _buyButton;

        /// <summary>
        /// When true, the next matching server response or InAppSuccess event runs Refresh and
        /// clears the flag.
        /// </summary>
        protected bool _needsRefreshAfterServerCall = false;
        protected string DETAIL_INFO_PREFAB_PATH = "Market/GoodsDetailinfo";
        protected UI.Badge.BadgeDot m_kBadge;
        /// <summary>
        /// Set at the end of Start. OnEnable runs before Start on first activation, so it must not
        /// Refresh before the widgets and buttons are wired.
        /// </summary>
        protected bool _isInitialized = false;

        protected virtual void Awake()
        {
            // 2022.01.26. tordenix 정책으로 인해 인앱 세트가 보이지 않도록 하기위해 장비 뽑기 아이템은 바로 파괴하도록 처리.
            if ( IsTordenixBuild() && IsInAppPackageProduct() && HasGachaItem() )
            {
                // SetActive(false) hides the cell at once, while Destroy only takes effect later.
                // The return skips all widget lookups.
                DestroyMarketItem();
                return;
            }

            // Each widget is optional: a missing child leaves its field null, and Refresh skips
            // that display.
            var nameTextGO = gameObject.FindDeepChild("NameText");
            if (nameTextGO)
            {
                _nameText = nameTextGO.GetComponent<LocalizedText>();
            }

            var text1GO = gameObject.FindDeepChild("Text1");
            if (text1GO)
            {
                _text1 = text1GO.GetComponent<LocalizedText>();
            }

            var text2GO = gameObject.FindDeepChild("Text2");
            if (text2GO)
            {
                _text2 = text2GO.GetComponent<LocalizedText>();
            }

            var text3GO = gameObject.FindDeepChild("Text3");
            if (text3GO)
            {
                _text3 = text3GO.GetComponent<LocalizedText>();
            }

            var text4GO = gameObject.FindDeepChild("Text4");
            if (text4GO)
            {
                _text4 = text4GO.GetComponent<LocalizedText>();
            }

            var text5GO = gameObject.FindDeepChild("Text5");
            if (text5GO)
            {
                _text5 = text5GO.GetComponent<LocalizedText>();
            }

            var timeLeftGO = gameObject.FindDeepChild("TimeLeftText");
            if (timeLeftGO)
            {
                _timeLeftText = timeLeftGO.GetComponent<LocalizedText>();
            }

            var buyCountGO = gameObject.FindDeepChild("BuyCountText");
            if (buyCountGO)
            {
                _buyCountText = buyCountGO.GetComponent<LocalizedText>();
            }

            var limitBuyCountInfoTextGO = gameObject.FindDeepChild("LimitBuyInfoText");
            if(limitBuyCountInfoTextGO)
            {
                _limitBuyCountInfoText = limitBuyCountInfoTextGO.GetComponent<LocalizedText>();
            }

            _discountFlag = gameObject.FindDeepChild("DiscountRate");
            if (_discountFlag)
            {
                // The tag text is looked up under the DiscountRate child, not the whole item, so
                // it is only found when the flag exists.
                _discountText = _discountFlag.FindDeepChild("Text").GetComponent<LocalizedText>();
            }

            var amountTextGO = gameObject.FindDeepChild("AmountText");
            if (amountTextGO != null)
                _amountText = amountTextGO.GetComponent<UnityEngine.UI.Text>();

            var badgeGO = gameObject.FindDeepChild("BadgeDot");
            if( badgeGO != null )
                m_kBadge = badgeGO.GetComponent<UI.Badge.BadgeDot>();
            
            
            // Prepares the goods display here; Start fills it through SetGoodsInfo.
            if(m_kUIProductGoodsInfo != null)
            {
                m_kUIProductGoodsInfo.Initialize();
            }
        }

        protected virtual void Start()
        {
            _buyButtonGO = gameObject.FindDeepChild("BuyButton");
            if (_buyButtonGO)
            {
                _buyButton = _buyButtonGO.GetComponent<SimpleBuyButton>();
                _buyButton.AddListener(OnBuyButtonClick);
            }

            _inAppButtonGO = gameObject.FindDeepChild("InAppButton");
            if ( _inAppButtonGO )
            {
                // startGameTime.Value is used as the current local epoch time in every lookup in
                // this class.
                double curLocalEpochTime = Contexts.Start.startGameTime.Value;

                // Passes null as the opera hash, unlike Refresh, which uses GameOperaHashForNow.
                ContOpenInst coInst = Contexts.Start.GetOpenInstWithInstPrefix(null, ContOpenFeat.GDShopPrd, OpenInstID, curLocalEpochTime);
                if ( coInst != null )
                {
                    ShopPrd dShopPrd = Contexts.GameData.Get<ShopPrd>(coInst.oContOpen.cmTypeID);
                    if (!string.IsNullOrEmpty(dShopPrd.priceInApp))
                    {
                        // The returned in-app record is not kept here.
                        Contexts.GameData.GetInApp(dShopPrd.priceInApp);
                    }
                }
            }
            SetGoodsInfo();
            Refresh();
            _isInitialized = true;
        }

        protected virtual void OnEnable()
        {
            // Registered on every enable and removed in OnDisable, so the listener registrations
            // stay paired with the object's active state.
            Contexts.World.worldListenerUIEntity.AddWorldProxyAnyServerRespListener(this);
            FF.GameInst.EventManager.StartListening<IMarketItemEvent>(gameObject);
            // Skips the first enable, which comes before Start; Start does the first Refresh
            // itself.
            if (_isInitialized)
            {
                Refresh();
            }
        }

        protected virtual void OnDisable()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldProxyAnyServerRespListener(this, true);
            FF.GameInst.EventManager.StopListening<IMarketItemEvent>(gameObject);
        }

        protected virtual void OnBuyButtonClick()
        {
            double curLocalEpochTime = Contexts.Start.startGameTime.Value;

            // Looks up with the hash from the last full redraw. If no instance comes back, the
            // item counts as expired: a toast is shown and section controllers are asked to
            // refresh by timeout.
            ContOpenInst coInst = Contexts.Start.GetOpenInstWithInstPrefix(_curOperaHash, ContOpenFeat.GDShopPrd, OpenInstID, curLocalEpochTime);
            if( coInst == null )
            {
                FF.UIOpener.OpenToastMessage("MARKET_BUY_AVAIL_TIME_EXCEEDED");
                FF.GameInst.EventManager.TriggerEvent<ISectionControllEvent>( (handler, data) => { handler.RefreshByTimeout(); } );
                return;
            }

            ShopPrd dShopPrd = Contexts.GameData.Get<ShopPrd>(coInst.oContOpen.cmTypeID);
        }
        private void OnInAppButtonClick()
        {
            double curLocalEpochTime = Contexts.Start.startGameTime.Value;
            ContOpenInst coInst = Contexts.Start.GetOpenInstWithInstPrefix(null, ContOpenFeat.GDShopPrd, OpenInstID, curLocalEpochTime);
            if (coInst == null)
            {
                FF.UIOpener.OpenToastMessage("MARKET_BUY_AVAIL_TIME_EXCEEDED");
                FF.GameInst.EventManager.TriggerEvent<ISectionControllEvent>((handler, data) => { handler.RefreshByTimeout(); });
                return;
            }

            //검은 사막 아이템 구매버튼 클릭 시 메세지 출력
            if (OpenInstID == "area_pass" || OpenInstID == "area_pass_2")
                FF.UIOpener.OpenMessageBox("MARKET_AREA_PASS_PURCHASE_CONFIRM", MsgPopup.ButtonFlag.Yes | MsgPopup.ButtonFlag.No,
                () =>
                {
                    // The purchase starts from the message box callback, so from this handler only
                    // the two listed OpenInstID values can reach it.
                    StartInAppPurchaseProcess(coInst);
                } );
        }
        /// <summary>
        /// On tordenix builds no purchase starts here; the purchase goes ahead from
        /// TordenixInAppAllowed instead.
        /// </summary>
        void StartInAppPurchaseProcess(ContOpenInst coInst)
        {
            if (Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix)
            {
                var dShopPrd = Contexts.GameData.Get<ShopPrd>(coInst.oContOpen.cmTypeID);
                InApp dInApp = Contexts.GameData.GetInApp(dShopPrd.priceInApp);
            }
            else
            {
                CreatePurchase(coInst);
            }
        }

        void IMarketItemEvent.TordenixInAppAllowed(string openInstID)
        {
            // Ignores events meant for other OpenInstID values.
            if (openInstID != OpenInstID)
                return;

            double curLocalEpochTime = Contexts.Start.startGameTime.Value;

            ContOpenInst coInst = Contexts.Start.GetOpenInstWithInstPrefix(null, ContOpenFeat.GDShopPrd, OpenInstID, curLocalEpochTime);
            // The instance is looked up again because time has passed since the click; if it has
            // closed in the meantime, no purchase is made.
            if (coInst == null)
                return;

            CreatePurchase(coInst);
        }

        void CreatePurchase(ContOpenInst coInst)
        {
            // Shows the loading UI keyed by the in-app purchase API path before the purchase
            // proceeds.
            FF.UIOpener.OpenLoadingUI("shop/buyPrd/inApp");

            ShopPrd dShopPrd = Contexts.GameData.Get<ShopPrd>(coInst.oContOpen.cmTypeID);
        }

        public bool IsAvail()
        {
            string operaHash = Contexts.Start.GameOperaHashForNow;
            double localEpochTime = Contexts.Start.startGameTime.Value;

            // Reports only whether an instance exists for the current opera hash; unlike Refresh,
            // it does not compare edT with the current time.
            ContOpenInst coInst = Contexts.Start.GetOpenInstWithInstPrefix(operaHash, ContOpenFeat.GDShopPrd, OpenInstID, localEpochTime);
            return (coInst != null);
        }

        public void Refresh()
        {
            string operaHash = Contexts.Start.GameOperaHashForNow;
            double localEpochTime = Contexts.Start.startGameTime.Value;

            ContOpenInst coInst = Contexts.Start.GetOpenInstWithInstPrefix(operaHash, ContOpenFeat.GDShopPrd, OpenInstID, localEpochTime);
            ShopPrd dShopPrd = null;
            bool isAvail = false;
            if(coInst != null)
            {
                // Requires the end time to be strictly in the future. For example, edT 1000 with
                // now 999.5 leaves 0.5, which is available; with now 1000 the difference is 0,
                // which is not.
                isAvail = (coInst.edT - localEpochTime) > 0d;
                dShopPrd = Contexts.GameData.Get<ShopPrd>(coInst.oContOpen.cmTypeID);
            }

            // If the product is unavailable or missing, nothing is redrawn, and the widgets keep
            // their last values.
            if(isAvail && dShopPrd != null)
            {
                // Updated on every available Refresh, even when the hash is unchanged, so the
                // countdown follows the current instance.
                _endTime = coInst.edT;

                if(_curOperaHash != operaHash) // 시간이 지나서 다음 인스턴오픈에 걸려있다
                {
                    // Empty fields in ShopPrd leave the widget's existing text in place instead of
                    // clearing it.
                    if( _nameText && !string.IsNullOrEmpty(dShopPrd.Name) )
                    {
                        _nameText.SetText(dShopPrd.Name);
                    }
                    if( _text1 && !string.IsNullOrEmpty(dShopPrd.text1) )
                    {
                        _text1.SetText(dShopPrd.text1);
                    }
                    if( _text2 && !string.IsNullOrEmpty(dShopPrd.text2) )
                    {
                        _text2.SetText(dShopPrd.text2);
                    }
                    if( _text3 && !string.IsNullOrEmpty(dShopPrd.text3) )
                    {
                        _text3.SetText(dShopPrd.text3);
                    }
                    if( _text4 && !string.IsNullOrEmpty(dShopPrd.text4) )
                    {
                        _text4.SetText(dShopPrd.text4);
                    }
                    if( _text5 && !string.IsNullOrEmpty(dShopPrd.text5) )
                    {
                        _text5.SetText(dShopPrd.text5);
                    }

                    // A non-empty textTag turns the DiscountRate flag on and shows the tag as its
                    // text; an empty one hides the flag.
                    if(string.IsNullOrEmpty(dShopPrd.textTag))
                    {
                        _discountFlag?.SetActive(false);
                    }
                    else
                    {
                        _discountFlag?.SetActive(true);
                        _discountText?.SetText(dShopPrd.textTag);
                    }

                    SetTimeTextGameObject();

                    UpdateLimitBuyCountInfoText(coInst);

                    UpdateTimeLeftText();

                    // 구매 버튼 텍스트
                    UpdateButton(dShopPrd);

                    // Stored only after the redraw, so later calls under the same hash skip the
                    // block above.
                    _curOperaHash = operaHash;
                }

                // The purchase count and button state are recomputed on every available Refresh,
                // because play counts change without a new opera hash.
                UpdatePlayCountLimited(coInst, dShopPrd);
            }
        }
        private void Update()
        {
            // Redraws the countdown every frame. SetTimeTextGameObject may hide the text, in which
            // case UpdateTimeLeftText does nothing.
            UpdateTimeLeftText();
            // time left. update time instead of notify service
            if ( _timeLeftText && _endTime - Contexts.Start.startGameTime.Value <= 0d )
            {
                // 그래서 타임아웃된 마켓 아이템은 마켓리스트를 갱신하여 타임아웃된 마켓아이템을 사용하지 못하도록 처리함
                FF.GameInst.EventManager.TriggerEvent<ISectionControllEvent>((handler, data) => { handler.RefreshByTimeout(); });
            }
        }

        protected virtual void UpdateTimeLeftText()
        {
            if(_timeLeftText)
            {
                // An inactive text object, hidden by SetTimeTextGameObject, is not updated.
                if(!_timeLeftText.gameObject.activeSelf)
                    return;
                _timeLeftText.SetText( GetTimeLeftText() );
            }
        }

        
        private void UpdateLimitBuyCountInfoText(ContOpenInst kContOpenInst)
        {
            if(_limitBuyCountInfoText == null)
                return;

            // The widget's own TextID is reused as the format key, with the purchase limit as its
            // argument.
            string localKey = _limitBuyCountInfoText.TextID;
            int limitCount = kContOpenInst.oContOpen.cmPlayCnt;

            _limitBuyCountInfoText.SetText(localKey, limitCount);
        }

        private void UpdateButton(ShopPrd dShopPrd)
        {
            // A product counts as in-app when priceInApp is not empty; otherwise it is bought with
            // the currency or free button.
            if (IsInAppBuy(dShopPrd))
            {
                if (!_inAppButtonGO)
                {
                    return;
                }
                _inAppButtonGO.SetActive(true);

                InApp dInApp = Contexts.GameData.GetInApp(dShopPrd.priceInApp);
                if(_amountText != null)
                {
                    // The amount shown is the CRN amount of the first entry in arrValus, so in-app
                    // products with an AmountText need at least one valu.
                    long amount = dShopPrd.arrValus[0].CRN.amount;
                    _amountText.text = amount.ToString();
                }
            }
            else
            {
                if (!_buyButtonGO)
                {
                    return;
                }
                _buyButtonGO.SetActive(true);

                // Free products show the free-buy state; otherwise the button shows the currency
                // type of priceValu and the formatted amount.
                if (dShopPrd.priceFree)
                {
                    _buyButton.SetFreeBuy();
                }
                else
                {
                    ValuObj price = dShopPrd.priceValu;
                    CrnType type = price.CRN.Type;
                    long amount = price.CRN.amount;

                    _buyButton.SetCrnType(type);
                    _buyButton.SetText(FFInteger.FormattedStr(amount));
                }
            }
        }
        protected virtual void UpdatePlayCountLimited(ContOpenInst coInst, ShopPrd dShopPrd)
        {
            // A cmPlayCnt of 0 or less means no limit: the count text is hidden and the button's
            // enabled state is left unchanged.
            bool isAvailPlayCountLimited = (coInst.oContOpen.cmPlayCnt > 0);
            if (_buyCountText)
            {
                _buyCountText.gameObject.SetActive(isAvailPlayCountLimited);
            }

            if (isAvailPlayCountLimited)
            {
                WorldEntity entity = Contexts.World.GetCOInstEntity(coInst.openID);
                // For example, cmPlayCnt 3 with a recorded play count of 1 gives countLeft 2,
                // which is shown with MARKET_BUY_COUNT_LEFT.
                int countLeft = coInst.oContOpen.cmPlayCnt - entity.worldContOpenPlayCount.Value;

                if (_buyCountText)
                {
                    _buyCountText.SetText("MARKET_BUY_COUNT_LEFT", countLeft);
                }

                UpdateButtonEnabled(dShopPrd, countLeft);
            }
        }

        protected virtual void UpdateButtonEnabled(ShopPrd dShopPrd, int countLeft)
        {
            Animator kAnimator = null;
            bool bIsEnabled = false;
            if ( IsInAppBuy(dShopPrd) )
            {
                // For in-app products, only the remaining count decides the state; the currency
                // balance is not checked.
                bIsEnabled = (countLeft > 0) ? true : false;
                UpdateButtonEnabledAnimator(kAnimator, bIsEnabled);

            }
            else
            {
                ValuObj price = dShopPrd.priceValu;
                long owned = Contexts.World.GetConsumableInt(price);

                kAnimator = _buyButton.GetComponent<Animator>();
                // Requires purchases left and either a free price or enough owned currency. For
                // example, countLeft 1, price 500 and 300 owned gives false; with 500 owned it
                // gives true.
                bIsEnabled = ((countLeft > 0) && (dShopPrd.priceFree || (owned >= price.CRN.amount)) ) ? true : false;
                _buyButton.SetEnable(bIsEnabled);
                // The badge dot follows the button: on when it can be used, off otherwise.
                m_kBadge?.SetManualOn(bIsEnabled);

                UpdateButtonEnabledAnimator(kAnimator, bIsEnabled);
            }
        }

        private void UpdateButtonEnabledAnimator(Animator kAnimator, bool bIsEnabled)
        {
            // A missing or inactive animator is skipped, so no trigger is set on it.
            if ( kAnimator == null
                || kAnimator.isActiveAndEnabled == false )
                return;

            if (bIsEnabled)
            {
                kAnimator.SetTrigger("Normal");
            }
            else
            {
                kAnimator.SetTrigger("Disabled");
            }
        }

        private bool IsInAppBuy(ShopPrd dShopPrd)
        {
            return !string.IsNullOrEmpty(dShopPrd.priceInApp);
        }

        public void OnWorldProxyAnyServerResp(WorldEntity entity, string apiCmd, FF.FuncResBase resp)
        {
            // Only replies to these two API commands can cause a pending Refresh.
            if (apiCmd == "gacha/gachaV3/shop"
                || apiCmd == "shop/buyPrdV2")
            {
                if (_needsRefreshAfterServerCall)
                {
                    Refresh();
                    _needsRefreshAfterServerCall = false;
                }
            }
        }

        void IMarketItemEvent.InAppSuccess()
        {
            if( _needsRefreshAfterServerCall )
            {
                Refresh();
                _needsRefreshAfterServerCall = false;
            }
        }

        public virtual string GetTimeLeftText()
        {
            double localEpochTime = Contexts.Start.startGameTime.Value;
            double localEpochTimeRemain = _endTime - localEpochTime;

            // Negative remaining time is clamped to 0, so an expired item shows zero instead of a
            // negative duration. The time is formatted in days, hours and minutes.
            return TextFormatter.FormatTimeString(System.Math.Max(0d, localEpochTimeRemain), TextFormatter.TimeFormat.DHM_Without_S );
        }
        // 设置时间字的隐藏显示
        protected virtual void SetTimeTextGameObject()
        {
            double nowLocalEpochTime = Contexts.Start.startGameTime.Value;
            if (_timeLeftText)
            {
                double localEpochTimeRemain = _endTime - nowLocalEpochTime;
            // Hides the countdown when the remaining time reaches the threshold. For example, 3600
            // remaining is shown.
            _timeLeftText.gameObject.SetActive(localEpochTimeRemain < 31536000); // 超过1年就隐藏
            }
        }

        private List<ValuObj> GetShopProductValus()
        {
            double localEpochTime = Contexts.Start.startGameTime.Value;
            string operaHash = Contexts.Start.GameOperaHashForNow;

            ContOpenInst coInst = Contexts.Start.GetOpenInstWithInstPrefix(operaHash, ContOpenFeat.GDShopPrd, OpenInstID, localEpochTime);
            // Assumes an open instance exists for OpenInstID under the current hash; the result is
            // used without a null check.
            ShopPrd dShopPrd = Contexts.GameData.Get<ShopPrd>(coInst.oContOpen.cmTypeID);
            return dShopPrd.arrValus;
        }

        public void SetGoodsInfo()
        {
            if (m_kUIProductGoodsInfo == null)
                return;

            var m_arrValus = GetShopProductValus();
            // Passes the product's valu list and OpenInstID to the goods display. It is called
            // from Start, after Awake has initialized that display.
            m_kUIProductGoodsInfo.SetGoodsInfo(m_arrValus, OpenInstID);            
        }

        // 2022.01.26. tordenix 정책으로 인해 인앱 세트가 보이지 않도록 하기위해 장비 뽑기 아이템은 바로 파괴하도록 처리.
        protected bool IsInAppPackageProduct()
        {
            double localEpochTime = Contexts.Start.startGameTime.Value;
            string operaHash = Contexts.Start.GameOperaHashForNow;
            ContOpenInst coInst = Contexts.Start.GetOpenInstWithInstPrefix(operaHash, ContOpenFeat.GDShopPrd, OpenInstID, localEpochTime);
            // The prefix is the part of cmTypeID before the first underscore; for example,
            // "DailyPak_01" gives "DailyPak". A cmTypeID with no underscore gives the whole
            // string.
            string prefix = coInst.oContOpen.cmTypeID.Split('_')[0];
            bool bIsInAppPakage = false;
            ShopPrd dShopPrd = Contexts.GameData.Get<ShopPrd>(coInst.oContOpen.cmTypeID);

            if (string.IsNullOrEmpty(prefix))
            {
                bIsInAppPakage = false;
            }
            else if(prefix == "BeginnerPak"
                    || prefix == "DailyPak"
                    || prefix == "WeeklyPak"
                    || prefix == "MonthlyPak")
            {
                // One of the four package prefixes is not enough: the product also needs an in-app
                // price to count as a package.
                if (IsInAppBuy(dShopPrd))
                    bIsInAppPakage = true;
            }

            return bIsInAppPakage;
        }

        protected bool HasGachaItem()
        {
            List<ValuObj> valuList = GetShopProductValus();

            int count = valuList.Count;

            ValuObj valu = null;
            bool isGachaEqpItem = false;
            bool isGachaAcsrItem = false;
            bool hasGachaItem = false;
            for (int indexI = 0; indexI < count; indexI++)
            {
                valu = valuList[indexI];

                // Only ITM valus are checked against the two gacha categories, and the loop stops
                // at the first match.
                if (valu.Category == FF.Types.Valu.Category.ITM)
                {
                    isGachaEqpItem = Contexts.GameData.IsItemOfCat(valu, ItemCategory.GACHA_LTD_EQP);
                    isGachaAcsrItem = Contexts.GameData.IsItemOfCat(valu, ItemCategory.GACHA_LTD_ACSR);

                    if (isGachaEqpItem || isGachaAcsrItem)
                    {
                        hasGachaItem = true;
                        break;
                    }
                }
            }

            return hasGachaItem;
        }

        protected bool IsTordenixBuild()
        {
            // Checks that the config service exists before reading it, so a missing service counts
            // as a non-tordenix build.
            return (Contexts.Meta.hasMetaLocalConfigService && Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix);
        }

        protected void DestroyMarketItem()
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
        }
    }
}
