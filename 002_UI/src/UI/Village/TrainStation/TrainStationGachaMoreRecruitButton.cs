/*
 * Shows the cost of one more recruit: UpdateButton swaps in a cached icon for the given cost value
 * and writes its amount, in red when the player cannot pay.
 */
using FF.Types.Valu;
using UnityEngine;
using UnityEngine.UI;
using static FF.GameInst;
using GameData.JsonObject;
using Text = UnityEngine.UI.Text;

namespace UI.Village.TrainStation
{
    public class TrainStationGachaMoreRecruitButton : MonoBehaviour
    {
        [SerializeField] Transform m_kIconImageBase;
        [SerializeField] Text m_kCostText;

        /// <summary>
        /// Cached icon, returned to the common cache before it is replaced and on destroy.
        /// </summary>
        GameObject m_kIconImage;
        
        public void Initialize()
        {
        }

        public void UpdateButton(ValuObj kValuObj)
        {
            SetCurrencyImage(kValuObj);
            SetCostText(kValuObj);
        }

        void SetCurrencyImage(ValuObj kValuObj)
        {
            if (m_kIconImage != null)
            {
                FF.GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Return(m_kIconImage);
                m_kIconImage = null;
            }

            switch (kValuObj.Category)
            {
                case Category.CRN:
                    Currency.GetThumbnailPath(kValuObj.CRN.type);
                    break;

                case Category.ITM:
                    _ = Contexts.GameData.Get<Item>(kValuObj.ITM.itemID).ThumbnailPath;
                    break;
            }

            // Both the bundle name and the path come from the cost value, so the icon lookup does
            // not depend on the category switch above.
            m_kIconImage = FF.GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Get(ValuObjUtil.GetIconThumbnailAssetBundleName(kValuObj),
                ValuObjUtil.GetIconThumbnailPath(kValuObj));
            if (m_kIconImage != null)
            {
                m_kIconImage.transform.SetParent(m_kIconImageBase.transform, false);
            }
        }

        void SetCostText(ValuObj kValuObj)
        {
            bool bHasEnough = Contexts.World.HasConsumable(kValuObj);

            long amount = 0;
            switch (kValuObj.Category)
            {
                case Category.CRN:
                    amount = kValuObj.CRN.amount;
                    break;

                case Category.ITM:
                    amount = kValuObj.ITM.count;
                    break;
            }

            // Unlike the main gacha button, the amount is written without number formatting, e.g.
            // 1500 shows as 1500.
            m_kCostText.text = amount.ToString();
            m_kCostText.color = bHasEnough ? Color.white : Color.red;
        }
        
        /// <summary>
        /// Gives the icon back to the common cache so the cache can reuse it.
        /// </summary>
        private void OnDestroy()
        {
            if (m_kIconImage != null)
            {
                FF.GameInst.GameObjectCacheBase.GetGameObjectCache(Utilities.ContentID.Common).Return(m_kIconImage);
                m_kIconImage = null;
            }

            m_kCostText = null;
        }
    }
}
