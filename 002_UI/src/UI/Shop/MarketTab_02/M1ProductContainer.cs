/*
 * Shows one shop product at a time out of an ordered step list, where stepIndex picks the current
 * step and each instance is built from a prefab under the last Contents transform.
 * InitializeContent sets the single or multi animator state and builds either the last product,
 * when the current step is sold out, or the current step. A click opens the goods info popup, and
 * a completed purchase calls PopProductAnimation, which sets isPendingAnimationFinished, triggers
 * the pop animation and advances stepIndex. Finish consumes that flag and replaces the shown
 * instance with the new step, so Finish does nothing unless PopProductAnimation ran first.
 * _product holds the one live ProductData that is cleaned up, destroyed and rebuilt.
 */
using CALTAVIA;
using FF;
using GameData.JsonObject;
using Meta;
using System.Collections.Generic;
using UI.Badge;
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.Events;

namespace UI.Shop.MarketTab_02
{
    public class M1ProductContainer : ProductContainer
    {
        public List<Transform> Contents;
        public BaseButton BaseButton;
        public Animator Animator;

        /// <summary>
        /// Set by PopProductAnimation and cleared by Finish, so each pop swaps the product at most
        /// once.
        /// </summary>
        private bool isPendingAnimationFinished;
        private ProductData _product;

        public override void InitializeContent()
        {
            if (_gdShopPrds != null && _gdShopPrds.Count == 1)
            {
                Animator.SetTrigger("SingleProduct");
            }
            else
            {
                Animator.SetTrigger("MultiProduct");
            }

            if (GetShopProductSoldout() == true)
            {
                PrefabAsset prefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_market", _gdShopPrds[_gdShopPrds.Count - 1].prefabPath);
                Transform t = Contents[Contents.Count - 1];

                GameObject obj = prefab.CreateInst(t);
                InitializeProduct(obj, _gdShopPrds[_gdShopPrds.Count - 1], 0);

                return;
            }



            PrefabAsset prefab2 = Contexts.Meta.AssetService.LoadAssetPrefab("ui_market", _gdShopPrds[stepIndex].prefabPath);
            Transform t2 = Contents[Contents.Count - 1];

            GameObject obj2 = prefab2.CreateInst(t2);
            // The round passed is the number of steps left, counting the current one: with 3
            // products and stepIndex 0 it is 3, and at stepIndex 2 it is 1.
            InitializeProduct(obj2, _gdShopPrds[stepIndex], _gdShopPrds.Count - stepIndex);
        }

        /// <summary>
        /// Adds ProductData when the prefab lacks it, then applies per-page tweaks. A null
        /// gdShopPrd skips every tweak but still replaces _product.
        /// </summary>
        private void InitializeProduct(GameObject obj, ShopPrd gdShopPrd, int round)
        {
            ProductData data = obj.GetComponent<ProductData>();
            if (data == null)
            {
                data = obj.AddComponent<ProductData>();
            }

            if (data != null)
            {
                data.Initialized(gdShopPrd, round);

                // On subscription pages the price panel button gets the container's click event
                // and the container's own touch panel is turned off.
                if (gdShopPrd != null && gdShopPrd.Display.Page.id == "SUBSCR")
                {
                    BaseButton.TouchPanel.SetActive(false);
                    data.GetChildObject("Content/Right/Shoppable/PricePanel").GetComponent<BaseButton>().onClick = BaseButton.onClick;
                    BaseButton.onClick.RemoveAllListeners();
                }
                // For TOTAL products the touch panel follows the parent sub tab's canBuyAll flag,
                // which a daily purchase clears.
                if(gdShopPrd != null && gdShopPrd.Display.PrdType.id == "TOTAL")
                {
                    M2SubTab subTab
                        = GetComponentInParent<M2SubTab>();
                    BaseButton.TouchPanel.SetActive(subTab.canBuyAll);
                }

                if (gdShopPrd != null && gdShopPrd.Display.Page.id == "LIMIT")
                {
                    BadgeDot badgeDot = data.GetComponentInChildren<BadgeDot>();
                    if (badgeDot)
                    {
                        badgeDot.TargetIDs.Clear();
                        badgeDot.TargetIDs.Add("c#shp#limit#free");
                    }
                }
                _product = data;
            }
        }

        /// <summary>
        /// Clamps the index to the last product, so with 3 products and stepIndex 5 it checks index
        /// 2. A step is sold out when its display is not unlimited and its loop count has reached
        /// buyCount: with buyCount 1 and loop count 1 it is sold out.
        /// </summary>
        private bool GetShopProductSoldout()
        {
            int index = _gdShopPrds.Count <= stepIndex ? _gdShopPrds.Count - 1 : stepIndex;
            int buyCount = Contexts.World.GetShopDisplayLoopCount(_gdShopPrds[index].Display.id);

            if (_gdShopPrds[index].Display.IsCountUnlimited == false && buyCount >= _gdShopPrds[index].Display.buyCount)
            {
                return true;
            }

            return false;
        }

        public override void OnClick()
        {
            // 구매 내역 체크를 통해 품절된 상품은 진입 차단
            if (GetShopProductSoldout() == true)
            {
                // 품절 상품임
                return;
            }

            UIOpener.OpenMenuUI("ui_market", "Market_GoodsInfoPopup", (go) => 
            {
                ProductInfo info = go.GetComponent<ProductInfo>();
                info.ModalOpenSfxID = "UI_POPUP";
                info.Initialize(_gdShopPrds[stepIndex]);

                // Apart from the daily total display, a display that has already been bought at
                // least once pops to the next step as soon as the popup opens.
                if (_gdShopPrds[stepIndex].Display.id != "SD_DAILY_TOTAL")
                {
                    if (Contexts.World.GetShopDisplayLoopCount(_gdShopPrds[stepIndex].Display.id) > 0)
                    {
                        PopProductAnimation();
                    }
                }

                info.PurchaseCompletedEvent += Info_PurchaseCompletedEvent;
                info.ShopDisplayInactivatedEvent += (object sender, System.EventArgs args) =>
                {
                    TabPageRefresh();
                };

            });
        }

        /// <summary>
        /// A purchase on a daily page other than the free daily item turns off buy-all for the sub
        /// tab and shows its NotBuy marker. With one product or fewer the whole sub tab refreshes
        /// after the pop.
        /// </summary>
        private void Info_PurchaseCompletedEvent(object sender, System.EventArgs args)
        {
            if(stepIndex < _gdShopPrds.Count)
            {
                if(_gdShopPrds[stepIndex].Display.Page.id == "DAILY")
                {
                    if (_gdShopPrds[stepIndex].Display.id != "SD_DAILY_FREE")
                    {
                        M2SubTab subTab = GetComponentInParent<M2SubTab>();
                        subTab.canBuyAll = false;
                        DailyBuyAll buyAll = subTab.GetComponentInChildren<DailyBuyAll>();

                        if (buyAll)
                        {
                            buyAll.transform.Find("NotBuy").gameObject.SetActive(true);
                        }
                    }
                }
           }
           PopProductAnimation();
           if(_gdShopPrds.Count <= 1)
            {
                RefeshAllPro();
            }
        }

        public void RefeshAllPro()
        {
            M2SubTab subTab = GetComponentInParent<M2SubTab>();
            subTab.ProductContainerRefresh();
        }

        /// <summary>
        /// With several products this advances stepIndex, and if the new step is already sold out
        /// the current instance is reset with a null product. With a single product it only replays
        /// the single state and updates the shown product in place.
        /// </summary>
        public override void PopProductAnimation()
        {
            if (_gdShopPrds.Count != 1)
            {
                isPendingAnimationFinished = true;
                Animator.SetTrigger("PopProduct");
                stepIndex++;

                if (GetShopProductSoldout() == true)
                {
                    InitializeProduct(_product.gameObject, null, 0);
                }
            }
            else
            {
                isPendingAnimationFinished = true;
                Animator.SetTrigger("SingleProduct");
                _product.UpdateShopPrd();
            }
        }

        public override void OnEnable()
        {
            if (_gdShopPrds != null)
            {
                if (_gdShopPrds.Count == 1)
                {
                    Animator.SetTrigger("SingleProduct");
                }
                else
                {
                    Animator.SetTrigger("MultiProduct");
                }
            }
        }

        private void OnDestroy()
        {
            ReturnIcon();
            this._product = null;
        }

        /// <summary>
        /// When the current step is sold out the instance is kept and reset with a null product.
        /// Otherwise, with several products, the old instance is cleaned up and destroyed and a new
        /// one is built for the current step.
        /// </summary>
        public void Finish()
        {
            if (isPendingAnimationFinished == false)
            {
                return;
            }
            isPendingAnimationFinished = false;

            if (GetShopProductSoldout() == true)
            {
                InitializeProduct(_product.gameObject, null, 0);
            }
            else
            {
                if (_gdShopPrds.Count != 1)
                {
                    ReturnIcon();
                    Destroy(_product.gameObject);
                    _product = null;

                    // Keeps stepIndex in range after popping past the end: with 3 products and
                    // stepIndex 3 it becomes 2, the last product.
                    stepIndex = Mathf.Min(stepIndex, _gdShopPrds.Count - 1);
                    PrefabAsset prefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_market", _gdShopPrds[stepIndex].prefabPath);
                    Transform t = Contents[Contents.Count - 1];

                    GameObject obj = prefab.CreateInst(t);
                    InitializeProduct(obj, _gdShopPrds[stepIndex], _gdShopPrds.Count - stepIndex);
                }
            }
        }

        private void ReturnIcon()
        {
            if (_product != null)
            {
                _product.CleanUp();
            }
        }
    }
}
