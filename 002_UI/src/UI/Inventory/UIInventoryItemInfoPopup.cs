/*
 * Shows a read-only item info popup. After base initialization it fills the icon, held count,
 * name, grade subname and plain description, and confirm simply closes it.
 */
using FF;
using FF.Res;
using FF.Types.Valu;
using UI.Icons;
using UnityEngine;

namespace UI.Inventory
{
    public class UIInventoryItemInfoPopup : UIInventoryPopup
    {
        public override void Initialize(ValuObj kValuObj, string strNameTextID, string strDescTextID, string strSubNameTextID, bool bOnlyInfo = false)
        {
            base.Initialize(kValuObj, strNameTextID, strDescTextID, strSubNameTextID, bOnlyInfo);
            SetMainIcon();
            SetHasCountText(kValuObj.GetCount());
            SetItemNameText();
            SetSubNameText();
            SetDescriptionText(); 
        }

        protected override void SetSubNameText()
        {
            // A missing subname text ID hides the subname. Otherwise the base applies its
            // grade-based rules.
            if (string.IsNullOrEmpty(m_strSubNameTextID))
            {
                m_kSubNameBg.enabled = false;
                m_kSubNameText.gameObject.SetActive(false);
                return;
            }

            base.SetSubNameText();

        }

        /// <summary>
        /// Uses the text ID with no numeric argument, skipping the category-specific numbers of the
        /// base version.
        /// </summary>
        protected override void SetDescriptionText()
        {
            m_kInfoText.SetText(m_strDescTextID);
        }

        public override void OnClickConfirmButton()
        {
            Close();
        }
    }
}
