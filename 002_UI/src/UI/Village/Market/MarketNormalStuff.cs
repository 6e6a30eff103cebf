/*
 * Fills the sundry-goods market panel across a top shelf and a bottom shelf. ShowMarketProducts
 * compares the world's ordered product list for the set with the GameObjects already shown,
 * creates a MarketProduct for each new GUID and destroys those whose GUIDs are gone, then
 * refreshes prices through the base class. Products still present keep their GameObject and shelf.
 */
using System.Collections.Generic;
using FF.GameOpera.JsonObject;
using GameData;
using UI.Village.Market;
using Entitas;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Village.Market
{
    public class MarketNormalStuff : MarketBase
    {
        [SerializeField]
        private Transform m_kTopShelfBase = null;

        [SerializeField]
        private Transform m_kBottomShelfBase = null;

        public override void Initialize(string strMarketSetID, MarketBuyProcessBridge kBrdige )
        {
            base.Initialize(strMarketSetID, kBrdige);

            SetSubTitleNameText("MARKET_SUNDRY_GOODS_TITLE");
        }

        public override void ShowMarketProducts(bool bIsReroll)
        {
            DisplayNormalStuffProducts(bIsReroll);

            // 상품이 다 로딩 된 뒤 아래 처리를 해서 스프라이트가 사라지는 것을 방지
            UpdateMarketProductPrice();
        }

        private void DisplayNormalStuffProducts(bool bIsReroll)
        {
            int iProductCount = 0;

            // Every call starts on the top shelf, even when products from an earlier call already
            // sit on the bottom shelf.
            Transform kShelf = m_kTopShelfBase;

            GameObject kProductObject = null;

            List<WorldEntity> listMarketProducts = Contexts.World.GetMarketPrdsOrdered(m_strMarketSetID);

            // 갱신되기 전에 가진 마켓 상품 key들에 대해
            // 갱신 후 마켓 정보 ( 죽 ) 정보와 비교해서 리롤한 상품이 있는지를 확인 한다.
            HashSet<string> setIds = new HashSet<string>(m_dicMarketProducts.Keys);

            foreach (var mp in listMarketProducts)
            {
                string strKey = mp.worldMarketPrdGuid.Value;
                // Any GUID still listed keeps its existing GameObject. Whatever remains in setIds
                // after the loop belongs to products no longer in the set.
                setIds.Remove(strKey);

                if (m_dicMarketProducts.ContainsKey(strKey) == false)
                {
                    // iProductCount counts only products created in this call, and kShelf never
                    // goes back to the top. With 6 new products, the first 4 go on the top shelf,
                    // and from count 4 (4 >= 4 and 4 % 4 == 0) on they all go to the bottom. A
                    // reroll that adds 2 products puts both on the top shelf.
                    if (iProductCount >= LIMIT_HORIZONTAL_PRODUCT_COUNT
                        && iProductCount % LIMIT_HORIZONTAL_PRODUCT_COUNT == 0)
                    {
                        kShelf = m_kBottomShelfBase;
                    }

                    kProductObject = Contexts.Meta.AssetService.LoadAssetPrefab("ui_villagemarket", "MarketProduct").CreateInst(kShelf);
                    // STUFF_NORMAL is the type the bridge uses to also refresh the special stuff
                    // market after a purchase here.
                    kProductObject.GetComponent<MarketProduct>().Initialize(EMarketType.STUFF_NORMAL, strKey, m_kBuyBridge, bIsReroll);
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
        /// Runs the base cleanup first, then drops the shelf references.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            m_kTopShelfBase = null;
            m_kBottomShelfBase = null;
        }
    }
}
