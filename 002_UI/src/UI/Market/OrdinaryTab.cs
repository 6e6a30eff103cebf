/*
 * Switches the Ordinary market panel among Daily, Weekly, Monthly and Jewel pages, showing only
 * the SubTab entries whose SubCategory matches and reporting the choice to the parent Market.
 * Market drives it through Initialized, and the button handlers call SetSwitchTab.
 */
using System.Collections.Generic;
using Controllers;
using UnityEngine;
using FF;
using UI.ButtonComponents;
using UI.Shop.MarketTab_02;

namespace UI.Market
{
    public class OrdinaryTab : MonoBehaviour
    {
        public List<BaseToggle> Toggles;

        /// <summary>
        /// Kept across disable so OnEnable can replay it; starts as None, which Initialized
        /// ignores.
        /// </summary>
        private Market.SubTabType _subTab = Market.SubTabType.None;

        public List<SubTab> TabList;

        private Market Market { get; set; }

        private void Awake()
        {
            // The parent Market is needed by SetSwitchTab to report the chosen sub tab.
            if (Market == null)
            {
                Market = GetComponentInParent<Market>();
            }
        }

        /// <summary>
        /// None returns before indexing, so Toggles is never read at -1. The toggle state is set
        /// without notify, so no toggle callback runs.
        /// </summary>
        public void Initialized(Market.SubTabType sub)
        {
            if (sub == Market.SubTabType.None)
                return;

            Toggles[(int) sub].SetToggleStateWithoutNotify(BaseAnimationToggleComponents.ToggleState.Selected);
            SetSwitchTab(sub);
        }

        private void OnEnable()
        {
            Initialized(_subTab);
        }

        private void SetSwitchTab(Market.SubTabType sub)
        {
            // On re-enable, _subTab equals sub, so only the toggle visual is refreshed and the
            // pages are left as they were.
            if (_subTab == sub)
                return;

            _subTab = sub;

            TabList.ForEach(tab => tab.gameObject.SetActive(tab.SubCategory == sub));

            Market.SettingSubTab(sub);
        }

        public void OnClickDailyButton()
        {
            SetSwitchTab(Market.SubTabType.Daily);
        }

        public void OnClickWeeklyButton()
        {
            SetSwitchTab(Market.SubTabType.Weekly);
        }

        public void OnClickMonthlyButton()
        {
            SetSwitchTab(Market.SubTabType.Monthly);
        }

        public void OnClickJewelButton()
        {
            SetSwitchTab(Market.SubTabType.Jewel);
        }
    }
}
