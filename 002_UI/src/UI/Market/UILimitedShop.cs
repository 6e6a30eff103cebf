/*
 * Runs the limited shop panel. In Awake it indexes sub-tab objects by position, then shows sub-tab
 * 0 and hides the empty-shop text only if some beginner_pack product still has time left. In Start
 * it hands OnBuyProductFinish to each child LimitedShopMarketItem and records their open instance
 * IDs. When an item's purchases run out, that callback rechecks every recorded product, and once
 * none has purchases left it hides sub-tab 0 and shows the empty text. Sub-tab 0 is read by index,
 * so the serialized list needs at least one entry.
 */
using System.Collections.Generic;
using System.Linq;
using FF;
using FF.GameOpera.JsonObject;
using GameData.JsonObject;
using UnityEngine;

namespace UI.Market
{
    public class UILimitedShop : MonoBehaviour
    {
        /// <summary>
        /// Keys are list positions, so key 0 is the first serialized sub-tab.
        /// </summary>
        Dictionary<int, GameObject> m_dicSubTabObjects = new Dictionary<int, GameObject>();

        [SerializeField] List<GameObject> m_listSubTabObjects;
        [SerializeField] GameObject m_kEmptyProductTextObject;
        /// <summary>
        /// Filled in Start in child order and rechecked on each OnBuyProductFinish.
        /// </summary>
        List<string> m_listShopProductOpenInstanceIDs = new List<string>();


        void Awake()
        {
            int nTabCount = m_listSubTabObjects.Count;
            for (int i = 0; i < nTabCount; ++i)
            {
                m_dicSubTabObjects.Add(i, m_listSubTabObjects[i]);
            }

            CheckHasBegginerPackageProduct();
        }
        void Start()
        {
            var listShopItems = gameObject.GetComponentsInChildren<LimitedShopMarketItem>();
            string INSTANCE_ID = string.Empty;
            foreach(var item in listShopItems)
            {
                INSTANCE_ID = item.OpenInstID;
                item.SeOnBuyProductCallBack(OnBuyProductFinish);
                m_listShopProductOpenInstanceIDs.Add(INSTANCE_ID);
            }
        }

        private void CheckHasBegginerPackageProduct()
        {
            string eh_instance = Contexts.Start.GameOperaHashForNow;
            double start_game_time = Contexts.Start.startGameTime.Value;
            double world_game_begin_time = Contexts.World.worldHeroGameBeginTime.Value;
            // Only content-open rows whose shprTab is beginner_pack count.
            var listContOpens = Contexts.GameData.GetList<FF.GameOpera.JsonObject.ContOpen>().Where(kContOpen => kContOpen.shprTab == "beginner_pack").ToList();
            var nCount = listContOpens.Count;
            FF.GameOpera.JsonObject.ContOpen cont_open = null;
            int nRemainTime = 0;
            bool bAvailable = false;
            for (int i = 0; i < nCount; ++i)
            {
                cont_open = listContOpens[i];
                nRemainTime = Contexts.Start.GetOpenInstWithInstPrefix(eh_instance, ContOpenFeat.GDShopPrd, cont_open.instID, start_game_time).oContOpen.shprLimitTSec;
                // Same remaining-time formula as LimitedShopMarketItem. For example, 1000 + 3600 -
                // 4000 = 600 > 0 keeps the tab, and one available product ends the loop.
                var VbRet = (world_game_begin_time + nRemainTime - start_game_time) > 0;
                if (VbRet)
                {
                    bAvailable = true;
                    m_dicSubTabObjects[0].SetActive(true);
                    break;
                }
            }
            // With no beginner_pack rows at all, bAvailable stays false, so the tab hides and the
            // empty text shows.
            if(false == bAvailable)
            {
                m_dicSubTabObjects[0].SetActive(false);
            }
                
            m_kEmptyProductTextObject.SetActive(false == bAvailable);
        }
        private void OnBuyProductFinish()
        {
            string eh_instance = Contexts.Start.GameOperaHashForNow;
            double start_game_time = Contexts.Start.startGameTime.Value;
            WorldEntity Ewoco_instance = null;
            ContOpenInst CO_instance_now = null;
            var nCount = m_listShopProductOpenInstanceIDs.Count;
            for (int i = 0; i < nCount; ++i)
            {
                CO_instance_now = Contexts.Start.GetOpenInstWithInstPrefix(eh_instance, ContOpenFeat.GDShopPrd, m_listShopProductOpenInstanceIDs[i], start_game_time);
                Ewoco_instance = Contexts.World.GetCOInstEntity(CO_instance_now.openID);
                // Any product with a positive remainder keeps the tab. For example, cmPlayCnt 1
                // with play count 1 gives 0, and the loop moves on to the next product.
                var n_result = (CO_instance_now.oContOpen.cmPlayCnt - Ewoco_instance.worldContOpenPlayCount.Value);
                if (0 < n_result)
                {
                    return;
                }
            }
            m_dicSubTabObjects[0].SetActive(false);
            m_kEmptyProductTextObject.SetActive(true);
        }

        void OnDestroy()
        {
            m_listSubTabObjects.Clear();
            m_listSubTabObjects = null;
            m_dicSubTabObjects.Clear();
            m_dicSubTabObjects = null;
        }

    }
}
