/*
 * Shows how much of a gacha menu's extra currency the player holds, with its icon, and offers a
 * shortcut to the shop that sells it. UpdateLostCoinInfo hides the panel when the single-run entry
 * has no extra valu; otherwise it reads the held amount and swaps in the icon. SetLostCoinValuText
 * instead shows the inventory count of the "herocoin" item. The icon is borrowed from the common
 * game-object cache and given back before each replacement and on destroy.
 */
using System.Collections.Generic;
using FF;
using static FF.GameInst;
using FF.Res;
using FF.Types.Valu;
using GameData.JsonObject;
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.UI;
using Utilities;
using Text = UnityEngine.UI.Text;

namespace UI.Village.TrainStation
{
    public class TrainStationLostCoinPanel : MonoBehaviour
    {
        [SerializeField] private Transform m_kLostCointBase;
        [SerializeField] private Text m_kLostCoinValuText;

        /// <summary>
        /// Cached icon instance now shown; it goes back to the cache rather than being destroyed.
        /// </summary>
        private GameObject m_kIconImage;

        public void Initialize()
        {

        }

        public void UpdateLostCoinInfo(GachaMenu kGachaMenu)
        {
            // A menu with no extra valu has no related currency, so the panel is hidden.
            if (kGachaMenu.RunOne.ExtraValu == null)
            {
                this.gameObject.SetActive(false);
                return;
            }

            this.gameObject.SetActive(true);
            var valu = kGachaMenu.RunOne;
            long lAmount = Contexts.World.GetConsumableInt(valu.ExtraValu);
            this.SetLostCoinIconImage(valu.ExtraValu);
            this.SetLostCointText(lAmount);
        }

        public void SetLostCoinValuText(List<AddValuResult> listGachaRewards)
        {
            ValuObj kValueObj = null;
            long lAmount = 0;
            for (int i = 0; i < listGachaRewards.Count; i++)
            {
                kValueObj = listGachaRewards[i].valuObj;

                // 아이템인데 고대 동전일 경우
                if (kValueObj.Category == Category.ITM
                    && kValueObj.ITM.itemID == "herocoin")
                {
                    break;
                }
            }

            // The shown figure is the current inventory count of "herocoin".
            lAmount = Contexts.World.GetInvenItemCount("herocoin");
            this.SetLostCointText(lAmount);
        }

        private void SetLostCointText(long lAmount)
        {
            this.m_kLostCoinValuText.text = FFInteger.FormattedStr(lAmount, FFInteger.FormatType.USING_COMMA).ToString();
        }

        private void SetLostCoinIconImage(ValuObj valuObj)
        {         
            if(this.m_kIconImage != null)
            {
                // Returns the old icon first, so repeated updates leave a single icon under
                // m_kLostCointBase.
                FF.GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Return(this.m_kIconImage);
                this.m_kIconImage = null;
            }
            this.m_kIconImage = FF.GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Get(ValuObjUtil.GetIconThumbnailAssetBundleName(valuObj), ValuObjUtil.GetIconThumbnailPath(valuObj), m_kLostCointBase);
            this.m_kIconImage.gameObject.SetActive(true);
        }

        private void OnDestroy()
        {
            if(this.m_kIconImage != null)
            {
                FF.GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Return(this.m_kIconImage);
                this.m_kIconImage = null;
            }

            this.m_kLostCointBase = null;
            this.m_kLostCoinValuText = null;
        }

        public void OnClickAncientCoinShopButton()
        {
            // The shop shortcut opens only once "market_sundrygoods" is unlocked; otherwise a
            // toast is shown for the "market_open" requirement.
            if (Contexts.World.IsUnlocked("market_sundrygoods"))
            {
                UITempNavigator.Shortcut_VillageMarketCoinTab();
            }
            else
            {
                UIOpener.OpenRequireUnlockToastMessage("market_open");
            }
        }
    }
}
