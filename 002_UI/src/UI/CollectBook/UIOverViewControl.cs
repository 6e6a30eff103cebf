/*
 * Serializable stepper that keeps an integer between a minimum and maximum, changed by four
 * buttons: step up, step down, jump to max and jump to min. Initialize sets the range and label
 * ID, starts the value at the minimum, wires the buttons and draws the text. Each real change runs
 * the caller's callback and then the text refresh, because the refresh is appended to the same
 * delegate. CurrentValue lets that callback read the new value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.CollectBook
{
    [System.Serializable]
    public class UIOverViewControl
    {
        [SerializeField]
        private Button m_kIncrease;

        [SerializeField]
        private Button m_kDecrease;

        [SerializeField]
        private Button m_kMaxIncrease;

        [SerializeField]
        private Button m_kMaxDecrease;

        [SerializeField]
        private LocalizedText m_kInfoText;

        [SerializeField]
        private Text m_kInfoValueText;


        private string m_strInfoTextID = string.Empty;
        
        private int m_nCurrentValue;

        /// <summary>
        /// Read by the caller's update callback, which runs after the value has already changed.
        /// </summary>
        public int CurrentValue => m_nCurrentValue;

        private int m_nMinValue;
        private int m_nMaxValue;

        // 값이 바뀔 때 호출되는 갱신 핸들러
        private System.Action m_funcUpdateOverviewInfo;



        public void Initialize(int nMinValue, int nMaxValue, string strInfoTextID, System.Action funcUpdateOverviewInfo)
        {
            m_nMinValue = nMinValue;
            m_nMaxValue = nMaxValue;
            m_funcUpdateOverviewInfo = funcUpdateOverviewInfo;
            // The caller's handler runs first and the text refresh second; a null handler leaves
            // only the text refresh, since adding to a null delegate yields the added one.
            m_funcUpdateOverviewInfo += SetOverviewTextInfo;
            m_nCurrentValue = m_nMinValue;
            m_strInfoTextID = strInfoTextID;
            // Listeners are added on every call, so a second Initialize makes each click act
            // twice.
            BindButtonListener();
            SetOverviewTextInfo();
        }

        private void BindButtonListener()
        {
            m_kIncrease.onClick.AddListener(OnClickIncrease);
            m_kMaxIncrease.onClick.AddListener(OnClickMaxIncrease);
            m_kDecrease.onClick.AddListener(OnClickDecrease);
            m_kMaxDecrease.onClick.AddListener(OnClickMaxDecrease);
        }

        private void OnClickIncrease()
        {
            // At the maximum a click changes nothing and fires no callback, e.g. range 0..5 at 5.
            if (m_nCurrentValue >= m_nMaxValue) return;
            else
            {
                m_nCurrentValue++;
                m_funcUpdateOverviewInfo();
            }  
        }

        private void OnClickMaxIncrease()
        {
            if (m_nCurrentValue >= m_nMaxValue) return;
            else 
            { 
                // Jumps straight to the maximum, e.g. 2 becomes 5 with one callback.
                m_nCurrentValue = m_nMaxValue;
                m_funcUpdateOverviewInfo();
            }  
        }

        private void OnClickDecrease()
        {
            // At the minimum a click changes nothing and fires no callback.
            if (m_nCurrentValue <= m_nMinValue) return;
            else 
            { 
                m_nCurrentValue--;
                m_funcUpdateOverviewInfo();
            }  
        }

        private void OnClickMaxDecrease()
        {
            if (m_nCurrentValue <= m_nMinValue) return;
            else 
            {
                // Jumps straight to the minimum with a single callback.
                m_nCurrentValue = m_nMinValue;
                m_funcUpdateOverviewInfo();
            } 
        }

        private void SetOverviewTextInfo()
        {
            // Always shows a plus sign, e.g. 3 gives "+3" and 0 gives "+0".
            string strValueText = string.Format("+{0}", m_nCurrentValue);
            m_kInfoText.SetText(m_strInfoTextID);
            m_kInfoValueText.text = strValueText;
        }

        public void Destroy()
        {
            // Removes every listener on the buttons, not only those added in BindButtonListener.
            m_kIncrease.onClick.RemoveAllListeners();
            m_kDecrease.onClick.RemoveAllListeners();  
            m_kMaxIncrease.onClick.RemoveAllListeners();  
            m_kMaxDecrease.onClick.RemoveAllListeners();  
            m_kIncrease = null;
            m_kDecrease = null;
            m_kMaxIncrease = null;
            m_kMaxDecrease = null;
            m_kInfoText = null;
            m_nCurrentValue = 0;
            m_nMinValue = 0;  
            m_nMaxValue = 0;  
            m_funcUpdateOverviewInfo = null;
        }
    }
}
