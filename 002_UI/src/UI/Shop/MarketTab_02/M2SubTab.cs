/*
 * Builds the M2 shop page from game data and keeps its product containers up to date.
 * UpdateContent groups the products of each display on this page into DirPrd entries and prices
 * the buy-all offer from them. It then fills the fixed top, left and right containers from the
 * non-NORMAL entries, and creates one prefab container per NORMAL entry. The created containers
 * are kept in _containerList so that ProductContainerRefresh can refresh them later, together with
 * the fixed ones, without rebuilding the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using FF;
using FF.Types.Valu;
using GameData.JsonObject;
using FENVOLIA.Backend;
using UI.ButtonComponents;
using UnityEngine;

namespace UI.Shop.MarketTab_02
{
    public class M2SubTab : SubTab
    {
        /// <summary>
        /// Groups one shop display's id, its sub-slot and the products that point at that display,
        /// so later steps can route the products by slot.
        /// </summary>
        public class DirPrd
        {
            public string DispID;
            public ShopDisplaySubSlot Slot;
            public List<ShopPrd> Prds;
        }

        private List<ProductContainer> _containerList = new List<ProductContainer>();
        /// <summary>
        /// Set on every UpdateContent from CanBuyAllPro, and used there to enable the daily-total
        /// top container's touch panel.
        /// </summary>
        public bool canBuyAll = true;
        /// <summary>
        /// Holds the prefab instances whose display id contains "CUSTOM", so they can be moved to
        /// the front of Content after all containers exist.
        /// </summary>
        private List<GameObject> customList = new List<GameObject>();

        public GameObject HitBuyAll;

        public GameObject TopContainer;
        public ProductContainer TopProductContainer;

        public GameObject SecondContainer;
        public ProductContainer LeftProductContainer;
        public ProductContainer RightProductContainer;

        public GameObject ContainerPrefab;

        protected override void UpdateContent()
        {
            #region 取得目前M2所有商品陳列

            //gdShopPage中取得符合自己所需要的ShopPage ， 找出商店頁面的Step表現
            var gdShopPrds = new List<DirPrd>();
            var gdDisList = Contexts.GameData
                .GetList<ShopDisplay>()
                .Where(item => item.Page.id == Page);

            // Every display on this Page gets an entry, even if no product references it, in which
            // case its Prds list is empty.
            foreach (var gdDisP in gdDisList)
            {
                //這個商店陳列的不同SubSlot padding目前商品
                var prds = Contexts.GameData.GetList<ShopPrd>().Where(prd => prd.Display != null && prd.Display.id == gdDisP.id);

                if (prds != null)
                {
                    gdShopPrds.Add(new DirPrd { DispID = gdDisP.id, Slot = gdDisP.SubSlot, Prds = prds.ToList() });
                }
            }

            #endregion

            // Ordering reads Prds[0], so each NORMAL display needs at least one product for this
            // step to succeed.
            var normalList =
                gdShopPrds.Where(prd => prd.Slot.id == "NORMAL")
                    .OrderBy(prd => prd.Prds[0].Display.priority)
                    .ToList();

            // M0, M2 特殊販售區
            {
                //always set BuyAllPro when refresh mode M0/M2
                SetBuyAllPro(gdShopPrds);

                canBuyAll = CanBuyAllPro(gdShopPrds);
                
            }

            // From here on gdShopPrds holds only the non-NORMAL entries, which go to the fixed
            // containers.
            normalList.ForEach(normal => gdShopPrds.Remove(normal));

            #region 刷新顯示商品
          

            if (TopContainer != null)
            {
                TopContainer.gameObject.SetActive(gdShopPrds.Where(prd => prd.Slot.id == "TOP").Count() > 0);
            }
            
            if (SecondContainer != null)
            {
                SecondContainer.gameObject.SetActive(gdShopPrds.Where(prd => prd.Slot.id == "LEFT_BLOCK").Count() > 0);
            }

            foreach (var prd in gdShopPrds)
            {
                // The current step index tells the container which step of the display's products
                // to show.
                var stepPosition = Contexts.World.GetShopDisplayStepIdx(prd.DispID);

                if (prd.Slot.id == "TOP")
                {
                    string activityID = "SP_DAILY_TOTAL_1";
                    if (TopProductContainer != null)
                    {
                        TopProductContainer.Initialize(prd.Prds, stepPosition, this);
                        // For the daily-total display, the CRM activity state overrides the
                        // visibility set above, and the touch panel is enabled only when the
                        // activity has started and canBuyAll is true.
                        if (prd.DispID == "SD_DAILY_TOTAL")
                        {
                            var container = TopContainer.GetComponentInChildren<M1ProductContainer>();
                            if(container)
                                container.BaseButton.TouchPanel.SetActive(Contexts.World.IsShopCRMStarted(activityID) && canBuyAll);
                            TopContainer.SetActive(Contexts.World.IsShopCRMStarted(activityID));
                        }
                        
                    }
                }
                else if (prd.Slot.id == "LEFT_BLOCK")
                {
                    if (LeftProductContainer != null)
                    {
                        LeftProductContainer.Initialize(prd.Prds, stepPosition, this);
                    }
                }
                else if (prd.Slot.id == "RIGHT_BLOCK")
                {
                    if (RightProductContainer != null)
                    {
                        RightProductContainer.Initialize(prd.Prds, stepPosition, this);
                    }
                }
            }

            foreach (var prd in normalList)
            {
                var stepPosition = Contexts.World.GetShopDisplayStepIdx(prd.DispID);
                // Each NORMAL display gets its own instance under Content, created in priority
                // order.
                var go = Instantiate(ContainerPrefab, Content.transform);
                var newProdContainer = go.GetComponent<ProductContainer>();
                newProdContainer.Initialize(prd.Prds, stepPosition, this);
                _containerList.Add(newProdContainer);    

                if (prd.DispID.Contains("CUSTOM"))
                {
                    customList.Add(go);
                }
            }
            // Walking backwards keeps the priority order: with customs A then B, B is moved first,
            // then A, giving A, B at the top.
            for (int i = customList.Count - 1; i >= 0; --i)
            {
                customList[i].transform.SetAsFirstSibling();
                // Hides the touch panel on custom containers by looking up the child named
                // "TouchPanel".
                customList[i].GetComponentInChildren<BaseButton>().transform.Find("TouchPanel").gameObject.SetActive(false);
            }
            #endregion
        }


        /// <summary>
        /// 一鍵購買設定價碼+紀錄狀態
        /// </summary>
        private void SetBuyAllPro(List<DirPrd> gdShopPrds)
        {
            //刪除特惠優惠價格
            var abc = new List<ValuObj>();

            foreach (var prds in gdShopPrds)
            {
                // The free display adds nothing to the collected prices, whether or not it is
                // skipped by the step and loop checks.
                if (prds.DispID == "SD_DAILY_FREE")
                {
                    var loopIdx = Contexts.World.GetShopDisplayStepIdx(prds.DispID);
                    var loopCount = Contexts.World.GetShopDisplayLoopCount(prds.DispID);

                    if (loopIdx > 0)
                        continue;

                    if (loopCount > 0)
                        continue;
                }
                else
                {
                    for (int i = 0; i < prds.Prds.Count; i++)
                    {
                        for (int j = 0; j < prds.Prds[i].arrValus.Count; j++)
                        {
                            // Only values whose currency type is not "abc" are kept.
                            if (prds.Prds[i].arrValus[j].CRN.type != "abc")
                            {
                                abc.Add(prds.Prds[i].arrValus[j]);
                            }
                        }
                    }
                }

                //有任何商品購買完，都算進去BuyAll的購買
                if (prds.DispID == "SD_DAILY_TOTAL")
                {
                    // Replaces the first product's values with everything collected so far. Only
                    // displays enumerated before SD_DAILY_TOTAL, and the total display itself,
                    // contribute, because its own values are read before this assignment.
                    prds.Prds[0].arrValus = abc;
                }

            }
        }


        /// <summary>
        /// 一鍵購買 紀錄(購買 / 解除 狀態)
        /// </summary>
        private bool CanBuyAllPro(List<DirPrd> gdShopPrds)
        {

            foreach (var prds in gdShopPrds)
            {
                if (prds.DispID != "SD_DAILY_FREE")
                {
                    var loopIdx = Contexts.World.GetShopDisplayStepIdx(prds.DispID);
                    var loopCount = Contexts.World.GetShopDisplayLoopCount(prds.DispID);

                    // Any non-free display that has advanced a step or completed a loop blocks
                    // buy-all. For example, step index 0 with loop count 1 returns false.
                    if (loopIdx > 0 || loopCount > 0)
                        return false;
                }
            }
            // Also returned when the list is empty or holds only the free display.
            return true;
        }

        /// <summary>
        /// 更新購進度，尚未更新內容
        /// </summary>
        public void ProductContainerRefresh()
        {

            // Refreshes each fixed container that is assigned and every container created by
            // UpdateContent, without re-reading game data.
            if (TopProductContainer != null)
            {
                TopProductContainer.Refresh();
            }

            if (LeftProductContainer != null)
            {
                LeftProductContainer.Refresh();
            }

            if (RightProductContainer != null)
            {
                RightProductContainer.Refresh();
            }

            if (_containerList != null)
            {
                _containerList.ForEach(container => { container.Refresh(); });
            }
        }
    }
}
