using System;
using System.Collections.Generic;
using FF.GameOpera.JsonObject;
using GameData;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Village.Market
{
    /// <summary>
    /// Market panel for expedition products. Same layout as the coin market: four per row across
    /// m_listShelf, wrapping back to the first shelf.
    /// </summary>
    public class MarketExpedition : MarketBase
    {
        /// <summary>
        /// 원정대 마켓에 상품을 진열할 곳
        /// </summary>
        [SerializeField]
        private List<Transform> m_listShelf;

        public override void Initialize(string strMarketSetID, MarketBuyProcessBridge kBrdige)
        {
            base.Initialize(strMarketSetID, kBrdige);

            SetSubTitleNameText("MARKET_DUNGEON_TITLE");
        }

        public override void ShowMarketProducts(bool bIsReroll)
        {
            DisplayExpeditionMarketProducts(bIsReroll);

            UpdateMarketProductPrice();
        }

        /// <summary>
        /// Only products that are not shown yet are created. Rows are worked out from the count of
        /// new products, not the total on screen.
        /// </summary>
        private void DisplayExpeditionMarketProducts(bool bIsReroll)
        {
            int iProductCount = 0;

            int iShelfIndex = 0;

            // At least one shelf must be assigned, or this index throws.
            Transform kShelf = m_listShelf[ iShelfIndex ];

            GameObject kProductObject = null;

            List<WorldEntity> listMarketProducts = Contexts.World.GetMarketPrdsOrdered(m_strMarketSetID);

            // 갱신되기 전에 가진 마켓 상품 key들에 대해
            // 갱신 후 마켓 정보 ( 죽 ) 정보와 비교해서 리롤한 상품이 있는지를 확인 한다.
            HashSet<string> setIds = new HashSet<string>(m_dicMarketProducts.Keys);

            foreach (var mp in listMarketProducts)
            {
                string strKey = mp.worldMarketPrdGuid.Value;
                setIds.Remove(strKey);

                if (m_dicMarketProducts.ContainsKey(strKey) == false)
                {
                    // 한 줄에 보여줄 수 있는 최대 갯수에 따라 진열대 분리
                    if (iProductCount >= LIMIT_HORIZONTAL_PRODUCT_COUNT
                        && iProductCount % LIMIT_HORIZONTAL_PRODUCT_COUNT == 0)
                    {
                        ++iShelfIndex;

                        // Wraps to the first shelf after the last one, so the rows cycle through
                        // all the shelves.
                        if (iShelfIndex == m_listShelf.Count)
                        {
                            iShelfIndex = 0;
                        }

                        kShelf = m_listShelf[iShelfIndex];
                    }

                    kProductObject = Contexts.Meta.AssetService.LoadAssetPrefab("ui_villagemarket", "MarketProduct").CreateInst(kShelf);
                    kProductObject.GetComponent<MarketProduct>().Initialize(EMarketType.EXPEDITION, strKey, m_kBuyBridge, bIsReroll);
                    m_dicMarketProducts[strKey] = kProductObject;
                    ++iProductCount;
                }
            }

            // 갱신되기 전의 key 중 남아있는 key 즉, 삭제한 상품에 대해 처리를 한다.
            foreach (string strKey in setIds)
            {
                Destroy(m_dicMarketProducts[strKey]);
                m_dicMarketProducts.Remove(strKey);
            }
        }

        /// <summary>
        /// 객체 파괴사, 마켓 상황 정리
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
