/*
 * Shows the shop product picked by ProductID as an event window with reward icons, a countdown,
 * and either a buy button or a mailbox button. Init stores the event ID, looks up the matching
 * ShopPrd and ShopCRM entries, reads the expiry time, sets which panels are visible and fills the
 * icon slots from the pool. Buying opens the market product popup. When the purchase completes
 * there, the buttons are swapped and this window closes. OnDestroy returns the pooled icons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FF.Types;
using GameData;
using UI.EventComponents;
using UI.Icons;
using UI.Shop.MarketTab_02;
using UnityEngine;
using UnityEngine.EventSystems;
using Valu = FF.Types.Valu;
using UnityEngine.UI;
using Utilities;
using JsonObject = GameData.JsonObject;

namespace UI
{
    public class NewbieEventWindow : T1MenuUI
    {
        public string ProductID;
        /// <summary>
        /// Icons taken from IconPool in Init and kept here so OnDestroy can give them back to the
        /// pool.
        /// </summary>
        private List<Icon> _icons = new List<Icon>();
        
        private string _eventID;
        public UnityEngine.UI.Text TitleText;

        /// <summary>
        /// Expiry time of the ShopCRM entry, read from the world context and passed to
        /// RemainTimeTextPanel at the end of Init.
        /// </summary>
        private double _endTime = 0;
        public List<GameObject> IconSlots;

        public GameObject MailBoxButtonPanel;
        public GameObject BuyButtonPanel;
        public UnityEngine.UI.Text PriceText;
        public RemainTimeTextPanel RemainTimeTextPanel;
        public GameObject AboutRefundTextPanel;
        
        public void Init(string eventID)
        {
            _eventID = eventID;
            var shopPrd = GetShopPrd();
            var gdShopPrm = GetShopPrm();

            if (!string.IsNullOrEmpty(shopPrd.text1))
            {
                TitleText.text = Contexts.Meta.TextService.Get(shopPrd.text1);
            }

            _endTime = Contexts.World.GetShopCRMExpireTime(gdShopPrm.id);

            UpdateBuyButtonPanel();
            UpdateMailBoxButtonPanel();
            UpdatePriceText();
            UpdateAboutRefundTextPanel();
            
            // Only the first IconSlots.Count rewards get an icon. For example, 5 rewards and 3
            // slots fill slots 0 to 2 and skip the last two rewards.
            for (int i = 0; i < shopPrd.arrValus.Count; i++)
            {
                // Declared inside the loop, so each click listener captures its own reward rather
                // than the one from the last iteration.
                Valu.ValuObj valuObj;
                if (i <this.IconSlots.Count)
                {
                    valuObj = shopPrd.arrValus[i];
                    Icon gameObject = IconPool
                        .Instance
                        .Get((valuObj), this.IconSlots[i].transform, false);
                    
                    gameObject.gameObject.SetActive(true);
                    gameObject.TouchPanel.SetActive(true);
                    
                    gameObject.PointerClickEvent.AddListener(ev =>
                    {
                        FF.UIOpener.OpenInfoTooltipOrPopup(ev, valuObj);
                    });
                    
                    _icons.Add(gameObject);
                }
            }
            
            RemainTimeTextPanel.SetEndTime(_endTime);
        }

        private void UpdatePriceText()
        {
        }
        
        protected override void OnDestroy()
        {
            base.OnDestroy();
            foreach (var icon in _icons)
            {
                GameObjectPool<string,Icon>.Return(icon);
            }
            _icons.Clear();
        }

        /// <summary>
        /// Finds the first ShopCRM whose ShopPrdID equals ProductID, or returns null when none
        /// matches.
        /// </summary>
        private JsonObject.ShopCRM GetShopPrm()
        {
            return Contexts.Meta.GD.GameData.GetList<JsonObject.ShopCRM>().Where(item => item.ShopPrdID == ProductID).FirstOrDefault();            
        }
        
        private JsonObject.ShopPrd GetShopPrd()
        {
            return Contexts.Meta.GD.GameData.GetList<JsonObject.ShopPrd>().Where(item => item.id == ProductID).FirstOrDefault();            
        }
        
        public override void OnAndroidBackButton()
        {
            Close();
        }

        public void OnClickBuyButton()
        {
            // Expiry is checked against the panel's remaining time. An expired offer shows a toast
            // and closes the window instead of opening the purchase popup.
            if (RemainTimeTextPanel.remainTime <= 0)
            {
                FF.UIOpener.OpenToastMessage("CRM_INFO_UPDATE_TIME ");
                Close();
                return;
            }
            
            // Looks the product up again on each click instead of reusing the entry found in Init.
            var gdShopPrd = Contexts.Meta.GD.GameData.GetList<JsonObject.ShopPrd>().Where(item => item.id == ProductID).FirstOrDefault();

            if (gdShopPrd == null)
            {
                FF.UIOpener.OpenToastMessage("Failed to buy a newbie pack.");
                return;
            }
            
            FF.UIOpener.OpenMenuUI("ui_market", "Market_GoodsInfoPopup", (go) =>
            {
                var pi = go.GetComponent<UI.Shop.MarketTab_02.ProductInfo>();
                pi.ModalOpenSfxID = "UI_POPUP";
                pi.Initialize(gdShopPrd);

                // After a completed purchase, both panels are refreshed from the purchased flag
                // and then the window closes.
                pi.PurchaseCompletedEvent += (sender, args) =>
                {
                    UpdateBuyButtonPanel();
                    UpdateMailBoxButtonPanel();
                    Close();
                };
            } );
        }

        /// <summary>
        /// Shows the buy panel only while the ShopCRM entry is not purchased.
        /// UpdateMailBoxButtonPanel uses the opposite test, so exactly one of the two panels is
        /// visible.
        /// </summary>
        private void UpdateBuyButtonPanel()
        {
            var gdShopPrm = GetShopPrm();
            BuyButtonPanel.SetActive(Contexts.World.IsShopCRMPurchased(gdShopPrm.id) == false);
        }


        private void UpdateMailBoxButtonPanel()
        {
            var gdShopPrm = GetShopPrm();
            MailBoxButtonPanel.SetActive(Contexts.World.IsShopCRMPurchased(gdShopPrm.id));
        }

        private void UpdateAboutRefundTextPanel()
        {
            // 현재 언어가 일본어인지 확인
            AboutRefundTextPanel.SetActive(Contexts.Meta.LocalConfigService.GetLanguage() == SystemLanguage.Japanese);
        }
        
        /// <summary>
        /// 메일함으로 이동하는 버튼
        /// </summary>
        public void OnClickOpenMailboxButton()
        {
            // Closes this window first, then opens the mailbox menu.
            Close();
            FF.UIOpener.OpenMenuUI("ui_mailbox", "Mailbox");
        }
    }
}
