/*
 * Displays one cost: its icon, the required amount, and the owned amount coloured by whether it
 * suffices, with a slash panel between them. SetCostValu stores the value and refreshes all four
 * parts. The vault listener registered in Awake refreshes only the text and slash parts, and only
 * after the first SetCostValu. Icons come from the common game object cache and go back to it
 * whenever they are replaced or the panel is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using Valu = FF.Types.Valu;
using static FF.GameInst;
using Utilities;

namespace UI
{
    public class CostPanel : MonoBehaviour, IWorldAnyVaultValueListener
    {
        public Valu.ValuObj CostValuObj { get; private set; }

        public Text CostText;
        public GameObject SlashTextPanel;
        public Color NormalCostTextColor;
        public Color NotEnoughCostTextColor;
        public GameObject IconSlot;
        GameObject _icon;
        public Text ValuText;

        /// <summary>
        /// When set, a cost of zero or less shows "-" with the owned amount instead of "FREE".
        /// </summary>
        private bool _flag = false;
        /// <summary>
        /// The listener is registered in Awake, so it can fire before any cost is set; this flag
        /// makes it ignore those calls.
        /// </summary>
        private bool _initialized = false;

        public void Awake()
        {
            Contexts.World.worldListenerUIEntity.AddWorldAnyVaultValueListener(this);
        }

        void OnDestroy()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldAnyVaultValueListener(this);
            ClearIcon();
        }

        private void ClearIcon()
        {
            if (_icon == null)
                return;

            FF.GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Return(_icon);
            _icon = null;
        }

        public void SetCostValu(Valu.ValuObj valuObj, bool flag = false)
        {
            _initialized = true;
            CostValuObj = valuObj;
            _flag = flag;

            UpdateIcon();
            UpdateCostText();
            UpdateSlashTextPanel();
            UpdateValuText();
        }

        private void UpdateCostText()
        {
            // 아이템
            if (Valu.Category.ITM == CostValuObj.Category && (_flag || CostValuObj.ITM.count > 0))
            {
                if (CostValuObj.ITM.count <= 0)
                {
                    CostText.text = "-";
                    return;
                }
                CostText.text = FFInteger.FormattedStr(CostValuObj.ITM.count, FFInteger.FormatType.CommaNumber);
                return;
            }

            // 재화
            if (CostValuObj.Category == Valu.Category.CRN && (_flag || CostValuObj.CRN.amount > 0))
            {
                if (CostValuObj.CRN.amount <= 0)
                {
                    CostText.text = "-";
                    return;
                }
                CostText.text = GetFormattedCurrency(CostValuObj.CRN.Type, CostValuObj.CRN.amount);
                return;
            }

            // 무료
            CostText.text = Contexts.Meta.TextService.Get("FREE");
            // Only the free case sets CostText's colour; the other branches leave it as it was.
            CostText.color = NormalCostTextColor;
        }

        private void UpdateIcon()
        {
            // The previous icon is returned to the cache first, so changing the cost kind never
            // leaves two icons in the slot.
            ClearIcon();

            if (CostValuObj.Category == Valu.Category.ITM)
            {
                var item = Contexts.GameData.GetItem(CostValuObj.ITM.itemID);
                _icon = FF.GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Get("ui_itemthumbnail", item.ThumbnailPath, IconSlot.transform);
                _icon.gameObject.SetActive(true);
                return;
            }

            if (CostValuObj.Category == Valu.Category.CRN)
            {
                _icon = FF.GameInst.GameObjectCacheBase.GetGameObjectCache(ContentID.Common).Get("ui_currencythumbnail", GameData.JsonObject.Currency.GetThumbnailPath(CostValuObj.CRN.type), IconSlot.transform);
                _icon.gameObject.SetActive(true);
            }
        }

        private void UpdateSlashTextPanel()
        {
            var flag = false;

            // The slash is shown for a positive item count, a positive currency amount, or
            // whenever _flag is set.
            if (CostValuObj.Category == Valu.Category.ITM && CostValuObj.ITM.count > 0)
            {
                flag = true;
            }
            else if (_flag || (CostValuObj.Category == Valu.Category.CRN && CostValuObj.CRN.amount > 0))
            {
                flag = true;
            }

            SlashTextPanel.SetActive(flag);
        }

        private void UpdateValuText()
        {
            ValuText.gameObject.SetActive(true);

            // 아이템
            if (CostValuObj.Category == Valu.Category.ITM && (_flag || CostValuObj.ITM.count > 0))
            {
                var currency = Contexts.World.GetInvenItemCount(CostValuObj.ITM.itemID);
                ValuText.text = FFInteger.FormattedStr(currency, FFInteger.FormatType.CommaNumber);
                // Enough stock keeps the normal colour. Example: needing 5 with 3 owned shows 3 in
                // the not-enough colour.
                ValuText.color = CostValuObj.ITM.count <= currency ? NormalCostTextColor : NotEnoughCostTextColor;
                return;
            }

            // 재화
            if (CostValuObj.Category == Valu.Category.CRN && (_flag || CostValuObj.CRN.amount > 0))
            {
                var currency = Contexts.World.GetVaultCurrency(CostValuObj.CRN.Type);
                ValuText.text = GetFormattedCurrency(CostValuObj.CRN.Type, currency);
                ValuText.color = CostValuObj.CRN.amount <= currency ? NormalCostTextColor : NotEnoughCostTextColor;
                return;
            }

            // 무료
            ValuText.gameObject.SetActive(false);
        }

        private string GetFormattedCurrency(CrnType crnType, long value)
        {
            switch (crnType)
            {
                // Diamond amounts use the Cash format; every other currency uses comma grouping.
                case CrnType.diamond:
                    return FFInteger.FormattedStr(value, FFInteger.FormatType.Cash);
                default:
                    return FFInteger.FormattedStr(value, FFInteger.FormatType.CommaNumber);
            }
        }

        /// <summary>
        /// Any vault change reruns the text updates, and the item branch re-reads the inventory
        /// count as well; the icon is not rebuilt.
        /// </summary>
        public void OnWorldAnyVaultValue(WorldEntity entity, FF.Res.VaultCrn value)
        {
            if (!_initialized)
                return;

            UpdateCostText();
            UpdateSlashTextPanel();
            UpdateValuText();
        }
    }
}
