/*
 * Provides the shared base for inventory popups. Serialized fields hold the common widgets, and
 * Initialize captures the world context, game data, battle UI and text IDs. Subclasses then call
 * the Set* helpers to fill those widgets. Cancel and the Android back button both route to
 * OnClickCancelButton, and confirm is left abstract. OnDestroy destroys the card object, returns
 * the pooled icon and clears every reference. UIInventoryPopupWithSlider adds a count slider with
 * plus and minus steps, dims confirm at zero, and leaves the count label format to subclasses.
 */
using FF;
using FF.Res;
using FF.Types;
using FF.Types.Valu;
using GameData.JsonObject;
using Meta;
using System;
using UI.ButtonComponents;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;
using Utilities;
using Text = UnityEngine.UI.Text;

namespace UI.Inventory
{
    public abstract class UIInventoryPopup : T2MenuUI
    {
        [SerializeField] protected AnimationButton m_kCancelButton = null;
		[SerializeField] protected DarkableButton m_kConfirmButton = null;

        [SerializeField] protected RectTransform m_kCardSlot = null;
        [SerializeField] protected LocalizedText m_kItemNameText = null;
        
        [SerializeField] protected Image m_kSubNameBg = null;
        [SerializeField] protected LocalizedText m_kSubNameText = null;

        [SerializeField] protected Text m_kHasCountText = null;
        [SerializeField] protected LocalizedText m_kInfoText = null;


        protected ValuObj m_kValuObj = null;
        protected GameObject m_kCardObject = null;
        protected string m_strNameTextID = null;
        protected string m_strSubNameTextID = null;
        protected string m_strDescTextID = null;
        protected string m_strIconType = null;
        protected Icon m_kIcon = null;

        /// <summary>
        /// These service references are set by Initialize and are null before it runs and after
        /// OnDestroy. The Set* helpers must run only in between.
        /// </summary>
        protected GameDataService s_kGameDataService = null;
        protected WorldContext s_kWorldContext = null;
        protected UIBattle s_kUIBattle = null;

        public abstract void OnClickConfirmButton();

        protected void Awake()
        {
            m_kCancelButton?.OnClick.AddListener(OnClickCancelButton);
            m_kConfirmButton?.onClick.AddListener(OnClickConfirmButton);
        }

        /// <summary>
        /// bOnlyInfo is accepted but not read here.
        /// </summary>
        public virtual void Initialize(ValuObj kValuObj, string strNameTextID, string strDescTextID, string strSubNameTextID, bool bOnlyInfo = false)
        {
            s_kWorldContext = Contexts.World;
            s_kGameDataService = Contexts.GameData;
            s_kUIBattle = UIBattle.Instance;
            m_kValuObj = kValuObj;

            m_strNameTextID = strNameTextID;
            m_strSubNameTextID = strSubNameTextID;
            m_strDescTextID = strDescTextID;
        }

        /// <summary>
        /// Destroys any current card object and clears the reference.
        /// </summary>
        protected void SetCard()
        {
            if(m_kCardObject != null)
            {
                Destroy(m_kCardObject);
                m_kCardObject = null;
            }
        }

        /// <summary>
        /// The icon comes from IconPool, parented under the card slot. A pooled icon may be
        /// inactive, so it is switched on. OnDestroy hands it back through GameObjectPool.
        /// </summary>
        protected void SetMainIcon()
        {
            m_kIcon = IconPool.Instance.Get(m_kValuObj, m_kCardSlot);
            
            if(!m_kIcon.gameObject.activeSelf)
            {
                m_kIcon.gameObject.SetActive(true);
            }
        }

        protected void SetItemNameText()
        {
            // An empty name ID leaves whatever text the widget already holds.
            if (String.IsNullOrEmpty(m_strNameTextID))
            {
                return;
            }

            m_kItemNameText.SetText(m_strNameTextID);
        }

        /// <summary>
        /// The grade subname is hidden in three cases: the value is not an item, the item has no
        /// data, or its grade is None. Otherwise it shows the grade's text ID in the grade's color
        /// from the meta color list.
        /// </summary>
        protected virtual void SetSubNameText()
        {
            if (m_kValuObj.Category != Category.ITM)
            {
                m_kSubNameBg.enabled = false;
                m_kSubNameText.gameObject.SetActive(false);
                return;
            }
            var itemInfo = Contexts.GameData.Get<Item>(m_kValuObj.ITM.itemID);
            if (itemInfo == null)
            {
                m_kSubNameBg.enabled = false;
                m_kSubNameText.gameObject.SetActive(false);
                return;
            }
            if (itemInfo.GradeName == GameEnums.GradeName.None)
            {
                m_kSubNameBg.enabled = false;
                m_kSubNameText.gameObject.SetActive(false);
                return;
            }

            m_kSubNameBg.enabled = true;
            m_kSubNameText.SetText((GameEnums.GradeConvert.ToTextID(itemInfo.GradeName)));
            m_kSubNameText.text.color = Contexts.Meta.GetGradeColorList().GetColorForGrade(itemInfo.GradeName);
        }



        protected virtual void SetHasCountText(long lAmount)
        {
            // "#,0" inserts group separators under the current culture, for example 1234567
            // becomes "1,234,567" with a comma culture.
            m_kHasCountText.text = string.Format("{0:#,0}", lAmount);
        }


        protected virtual  void SetDescriptionText()
        { 
            if(String.IsNullOrEmpty(m_strDescTextID))
            {
                return;
            }

            // For item values, the description's number depends on the category. Both stagedrop
            // kinds format SDClearHour through TextService, the listed kinds pass desc0, and
            // everything else gets no argument.
            if(m_kValuObj.ITM != null) // 아이템이면
            {
                var kItemInfo = s_kGameDataService.GetItem(m_kValuObj.ITM.itemID);
                long nDesc0 = kItemInfo.GetNumberForDesc0();
                switch(kItemInfo.Category)
                {
                    case GameEnums.ItemCategory.stagedrop:
                        m_kInfoText.SetText(Contexts.Meta.TextService.Get(m_strDescTextID, kItemInfo.SDClearHour));
                        break;
                    case GameEnums.ItemCategory.stagedropall:
                        m_kInfoText.SetText(Contexts.Meta.TextService.Get(m_strDescTextID, kItemInfo.SDClearHour));
                        break;
                    case GameEnums.ItemCategory.Soul: // 정수
                    case GameEnums.ItemCategory.material:
                    case GameEnums.ItemCategory.SoulInitiationTicket:
                        m_kInfoText.SetText(m_strDescTextID, nDesc0);
                        break;
                    case GameEnums.ItemCategory.valubox:
                        m_kInfoText.SetText(m_strDescTextID, nDesc0);
                        break;
                    default:
                        m_kInfoText.SetText(m_strDescTextID);
                        break;
                }
            }
            else // is not ITM
            {
                m_kInfoText.SetText(m_strDescTextID);
            }
            
        }

        public virtual void OnClickCancelButton()
        {
           Close();
        }

        /// <summary>
        /// Back is routed through cancel, so a subclass that overrides OnClickCancelButton changes
        /// the back behaviour too.
        /// </summary>
        public override void OnAndroidBackButton()
        {
            OnClickCancelButton();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (m_kCardObject != null)
            {
                Destroy(m_kCardObject);
                m_kCardObject = null;
            }

            if (m_kIcon != null)
            {
                GameObjectPool<string, Icon>.Return(m_kIcon);
                m_kIcon = null;
            }


            // Listeners are removed before the button references are cleared, so no callback
            // outlives the popup.
            m_kCancelButton?.OnClick.RemoveAllListeners();
            m_kConfirmButton?.onClick.RemoveAllListeners();

            m_kCancelButton = null;
            m_kConfirmButton = null;
            m_kValuObj = null;
            m_strNameTextID = null;
            m_strSubNameTextID = null;
            m_strDescTextID = null;
            s_kGameDataService = null;
            s_kWorldContext = null;
            s_kUIBattle = null;
        }
    }

    public abstract partial class UIInventoryPopupWithSlider : UIInventoryPopup
    {
        /// <summary>
        /// This ID is passed to OpenResultPopup by subclasses.
        /// </summary>
        protected const string ID_LOADING_WINDOW = "ContTestCommonInventoryItemRow";

        [SerializeField] protected Slider m_kSlider = null;
        [SerializeField] protected Text m_kCountText = null;
        [SerializeField] protected GameObject m_kSliderTouchBlocker = null;
        
        protected abstract void UpdateItemCountText(int nCurrentValue, int nMaxValue);


        /// <summary>
        /// Routes every slider change, whether from dragging or from code, into
        /// UpdateSliderValueChanaged.
        /// </summary>
        protected void Awake()
        {
            m_kSlider.onValueChanged.AddListener(UpdateSliderValueChanaged);
        }

        public override void Initialize(ValuObj kValuObj, string strNameTextID, string strDescTextID, string strSubNameTextID, bool bOnlyInfo = false)
        {
            base.Initialize(kValuObj, strNameTextID, strDescTextID, strSubNameTextID, bOnlyInfo);
        }


        /// <summary>
        /// Confirm is dimmed at zero and normal otherwise, and the count label is refreshed against
        /// the current maximum.
        /// </summary>
        protected virtual void UpdateSliderValueChanaged(float fSliderValue)
        {
            if (fSliderValue == 0)
            {
                m_kConfirmButton.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Dark);
            }
            else
            {
                m_kConfirmButton.SetButtonState(global::ButtonComponents.DarkableButtonComponents.ButtonState.Normal);
            }

            UpdateItemCountText((int)fSliderValue, (int)m_kSlider.maxValue);
        }

        /// <summary>
        /// Steps down by one, but not below the slider minimum or 0. Because the explicit call
        /// follows the value assignment, the update logic runs even if the assignment fires no
        /// event.
        /// </summary>
        public void OnClickMinusButton()
        {
            int nNewValue = (int)m_kSlider.value;
            int nMinValue = (int)m_kSlider.minValue;

            if (nNewValue <= nMinValue)
            {
                return;
            }

            nNewValue--;
            if (nNewValue < 0) nNewValue = 0;

            m_kSlider.value = nNewValue;
            UpdateSliderValueChanaged(m_kSlider.value);
        }

        /// <summary>
        /// Steps up by one and does nothing once the slider is at its maximum.
        /// </summary>
        public void OnClickPlusButton()
        {
            int nNewValue = (int)m_kSlider.value;
            if ((int)m_kSlider.maxValue <= nNewValue)
            {
                return;
            }

            nNewValue++;
            if (nNewValue > m_kSlider.maxValue)
                nNewValue = (int)m_kSlider.maxValue;

            m_kSlider.value = nNewValue;
            UpdateSliderValueChanaged(m_kSlider.value);
        }

        /// <summary>
        /// Turns the touch blocker on or off over the slider.
        /// </summary>
        protected void SetBlockSlider(bool bIsActive)
        {
            m_kSliderTouchBlocker.SetActive(bIsActive);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            m_kSlider.onValueChanged.RemoveAllListeners();
            m_kSlider = null;
            m_kCountText = null;
            m_kSliderTouchBlocker = null;
        }
    }
}
