using System;
using System.Collections.Generic;
using Entitas;
using FF.GameOpera.JsonObject;
using UI.ButtonComponents;
using UI.Village.Market;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Village.Market
{
    /// <summary>
    /// Market panel for coin products. Products are spread over m_listShelf, four to a row,
    /// wrapping back to the first shelf.
    /// </summary>
    public class MarketCoin : MarketBase
    {
        /// <summary>
        /// 코인 마켓에서는 2개의 진열대를 교차선택해서 사용하고 있음.
        /// </summary>
        [SerializeField]
        private List<Transform> m_listShelf;

        public override void Initialize(string strMarketSetID, MarketBuyProcessBridge kBrdige )
        {
            base.Initialize(strMarketSetID, kBrdige);

            SetSubTitleNameText("MARKET_HEROCOIN_TITLE");
        }

        public override void ShowMarketProducts(bool bIsReroll)
        {
            DisplayCoinMarketProducts(bIsReroll);
            
            UpdateMarketProductPrice(); // UpdatePrice 의 개념이 아닌 상품 업데이트를 추가하면서 오해가 생겨 이름을 변경
        }

        /// <summary>
        /// Does a diff rather than a rebuild. Products already shown keep their objects, and only
        /// new GUIDs are created. iProductCount counts only new items, so row breaks are worked out
        /// from the additions alone.
        /// </summary>
        private void DisplayCoinMarketProducts(bool bIsReroll)
        {
            int iProductCount = 0;

            int shelfIndex = 0;

            // Expects at least one shelf in m_listShelf. With an empty list this index throws.
            Transform kShelf = m_listShelf[shelfIndex];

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
                        shelfIndex += 1;
                        // Wraps around to shelf 0. With 2 shelves, products 9–12 go back onto the
                        // first shelf.
                        if (shelfIndex == m_listShelf.Count)
                        {
                            shelfIndex = 0;
                        }

                        kShelf = m_listShelf[shelfIndex];
                    }

                    kProductObject = Contexts.Meta.AssetService.LoadAssetPrefab("ui_villagemarket", "MarketProduct").CreateInst( kShelf );
                    kProductObject.GetComponent<MarketProduct>().Initialize(EMarketType.COIN_MARKET, strKey, m_kBuyBridge, bIsReroll);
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
