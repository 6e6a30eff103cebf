/*
 * Shows the magic enchant on a gear in the detail popup. It places a pooled icon that opens an
 * enchant info popup when clicked, and a text block with the enchant item's name and effect lines.
 * Initialize hides the enchant board for cold gear and for gear below the grade in
 * GEAR_MAGIC_ENCHANT_GRADE. Otherwise it reads the enchant item id from the world entity and fills
 * the icon and text. UpdateEnchantIcon refreshes both from a gear entity. The current icon lives
 * in m_kIcon and is handed back to GameObjectPool before a new one is taken, and on destroy.
 */
using FF.Types.Valu;
using GameData.JsonObject;
using System.Text;
using UI.Icons;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Utilities;

namespace UI.GearDetailInfoPopup
{
    public class UIGearEnchantInfo : MonoBehaviour
    {
        #region SerializeField			

        [SerializeField] private GameObject m_kEnchantBoardObject;
        /// <summary>
        /// Initialize only switches this off, for every type other than GEAR.
        /// </summary>
        [SerializeField] private GameObject m_kEnchantButtonObject;
        [SerializeField] private Transform  m_kIconBase;
        [SerializeField] private LocalizedText m_kEnchantNameText;
        /// <summary>
        /// Shown when the enchant id is empty and hidden once an icon is placed.
        /// </summary>
        [SerializeField] private GameObject    m_kEmptySlotObject;

        #endregion

        #region iPrivate field

        /// <summary>
        /// Pooled icon currently shown; null until SetEnchantIcon places one.
        /// </summary>
        private Icon m_kIcon;

        #endregion

        #region Public methods

        public void Initialize(EGearDetailInfoType eType, Gear kGearData,int nEntityID)
        {
            if(eType != EGearDetailInfoType.GEAR)
                m_kEnchantButtonObject.SetActive(false);
            
            if(eType == EGearDetailInfoType.COLD_GEAR)
            {
                SetActiveEnchant(false);
                return;
            }

            // The constant is a gear grade number, turned into a GradeName so it can be compared
            // with the gear's GradeName.
            GameEnums.GradeName magicEnchantGrade = GameEnums.GradeConvert.GearGradeToName(Contexts.GetConstant<int>("GEAR_MAGIC_ENCHANT_GRADE"));

            if(kGearData.GradeName < magicEnchantGrade)
            {
                SetActiveEnchant(false);
                return;
            }

            WorldEntity entity  = Contexts.World.GetEntityWithId(nEntityID);
            string    itemMcID = string.Empty;

            switch (eType)
            {
                case EGearDetailInfoType.COLD_GEAR:
                    itemMcID = entity.worldArmoryColdGearIDObj.CGIDObj.mcItemID;
                    break;

                case EGearDetailInfoType.GEAR:
                    itemMcID = entity.worldGearMCItemID.Value;
                    break;
                
                // A VALU_OBJ has no enchant to read, so it returns and leaves the icon and text as
                // they are.
                case EGearDetailInfoType.VALU_OBJ:
                    return;
            }
            SetEnchantIcon(itemMcID);
            SetEnchantNameText(itemMcID);
        }

        /// <summary>
        /// Reads the enchant id straight from the gear entity. Unlike Initialize, it makes no type
        /// or grade checks.
        /// </summary>
        public void UpdateEnchantIcon(int nGearEntityID)
        {
            WorldEntity entity = Contexts.World.GetEntityWithId(nGearEntityID);
            string    strMcID = entity.worldGearMCItemID.Value;

            SetEnchantIcon(strMcID);
            SetEnchantNameText(strMcID);
        }
        #endregion

        #region Private methods

        private void SetEnchantIcon(string strEnchantItemID)
        {
            // An empty id shows the empty slot. Any icon already held is not returned here.
            if(string.IsNullOrEmpty(strEnchantItemID))
            {
                m_kEmptySlotObject.SetActive(true);
                return;
            }

			// The previous icon goes back to the pool first, so repeated calls don't stack icons
			// under m_kIconBase.
			if(m_kIcon != null)
			{
                GameObjectPool<string, Icon>.Return(m_kIcon);
                m_kIcon = null;
			}
            
            m_kEmptySlotObject.SetActive(false);

            // ValuObj with count 1 for the enchant item. It builds the icon and is captured by the
            // click handler.
            ValuObj kValuObj = ValuObj.CreateValuITM(strEnchantItemID, 1);
            m_kIcon                 = IconPool.Instance.Get(kValuObj, m_kIconBase);
            m_kIcon.gameObject.SetActive(true);
            m_kIcon.TouchPanel.SetActive(true);


            m_kIcon.PointerClickEvent.AddListener((eventdata) =>
            {	
				FF.UIOpener.OpenMagicEnchantInfoPopup(kValuObj);
			});
            
        }

        private void SetEnchantNameText(string strEnchantItemID)
        {
            if (string.IsNullOrEmpty(strEnchantItemID))
            {
                m_kEnchantNameText.text.text = "";
                return;
            }

			StringBuilder strBuilder = new StringBuilder();

            Item kItem = Contexts.GameData.Get<Item>(strEnchantItemID);

            // The text is the name, a blank line, then the effects separated by newlines, with
            // none after the last. Two effects give "Name\n\nE1\nE2".
            strBuilder.Append(Contexts.Meta.TextService.Get(kItem.NameText));
            
            strBuilder.AppendLine();
            strBuilder.AppendLine();

            for(int i = 0; i < kItem.ECEffects.Count; i++)
            {
                strBuilder.Append(kItem.ECEffects[i].GetEffectTextFull());

                if(i != kItem.ECEffects.Count - 1)
                    strBuilder.AppendLine();
            }

            m_kEnchantNameText.text.text = strBuilder.ToString();
        }

        private void SetActiveEnchant(bool bIsActive)
        {
            m_kEnchantBoardObject.SetActive(bIsActive);
        }
        #endregion

        #region Unity methods

        /// <summary>
        /// Listeners are removed before the icon goes back to the pool, so a reused icon no longer
        /// opens this enchant's popup.
        /// </summary>
        void OnDestroy()
        {

			if(m_kIcon != null)
			{
                m_kIcon.PointerClickEvent.RemoveAllListeners();
                GameObjectPool<string, Icon>.Return(m_kIcon);
                m_kIcon                    = null;
			}
        }
        #endregion
    }
}
