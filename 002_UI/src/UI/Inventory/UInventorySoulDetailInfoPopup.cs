/*
 * Shows an info popup for a soul item: icon, name, held count, description, grade subname and one
 * line per effect. SetSubNameText is overridden so the grade is always written, without the base's
 * hiding checks. Confirm is a no-op, so the popup closes only through cancel or back.
 */
using FF.Types;
using FF.Types.Valu;
using System.Text;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;


namespace UI.Inventory
{
    public class UInventorySoulDetailInfoPopup : UIInventoryPopup
    {
        [SerializeField] Text m_kStatText = null;

        public override void Initialize(ValuObj kValuObj, string strNameTextID, string strDescTextID, string strSubNameTextID, bool bOnlyInfo = false)
        {
            base.Initialize(kValuObj, strNameTextID, strDescTextID, strSubNameTextID, bOnlyInfo);

            SetItemNameText();
            SetMainIcon();
            SetDescriptionText();
            SetHasCountText(kValuObj.GetCount());
            SetSubNameText();
            SetSoulStatInfo();
        }

        /// <summary>
        /// Joins the full text of each effect with line breaks between entries and none after the
        /// last. For example, three effects produce two breaks. No effects leave the text empty.
        /// </summary>
        void SetSoulStatInfo()
        {
            var itemObj = Contexts.GameData.Get<GameData.JsonObject.Item>(m_kValuObj.ITM.itemID);
            
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < itemObj.ECEffects.Count; ++i)
            {
                sb.Append(itemObj.ECEffects[i].GetEffectTextFull());
                if(i != itemObj.ECEffects.Count - 1)
                {
                    sb.AppendLine();
                }
            }

            m_kStatText.text = sb.ToString();
        }

        /// <summary>
        /// Reads ITM directly and writes the grade text and color without the base's checks for
        /// non-items, missing data or grade None.
        /// </summary>
        protected override void SetSubNameText()
        {
            var itemObj = Contexts.GameData.Get<GameData.JsonObject.Item>(m_kValuObj.ITM.itemID);

            m_kSubNameText.SetText((GameEnums.GradeConvert.ToTextID(itemObj.GradeName)));
            m_kSubNameText.text.color = Contexts.Meta.GetGradeColorList().GetColorForGrade(itemObj.GradeName);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Left empty, so confirm has no effect in this popup.
        /// </summary>
        public override void OnClickConfirmButton()
        {
        }
    }
}
