/*
 * Switches a market page between sub-tabs. Clicks call SetSwitchTab, which stores the
 * Market.SubTabType, activates only the TabList entries whose SubCategory matches and informs the
 * parent Market. Initialized also marks the toggle at the enum's index as Selected without
 * notifying listeners, and OnEnable re-runs it with the stored sub-tab.
 */
using System.Collections.Generic;
using UI.ButtonComponents;
using UnityEngine;

namespace UI.Market
{
    public class GrowUpTab : MonoBehaviour
    {
        private Market.SubTabType _subTab = Market.SubTabType.None;
        public List<BaseToggle> Toggles;
        public List<Shop.MarketTab_02.SubTab> TabList;
        private Market Market { get; set; }

        private void Awake()
        {
            if (Market == null)
            {
                Market = GetComponentInParent<Market>();
            }
        }

        public void Initialized(Market.SubTabType sub)
        {
            if (sub == Market.SubTabType.None)
                return;

            // Toggle order must follow the numeric values of SubTabType, because the enum is cast
            // to the list index.
            Toggles[(int)sub].SetToggleStateWithoutNotify(BaseAnimationToggleComponents.ToggleState.Selected, true);
            SetSwitchTab(sub);
        }

        private void OnEnable()
        {
            Initialized(_subTab);
        }

        private void SetSwitchTab(Market.SubTabType sub)
        {
            // Selecting the current sub-tab again returns here, so OnEnable only refreshes the
            // toggle state.
            if (_subTab == sub)
                return;

            _subTab = sub;

            // Each tab's active state is set in a single pass: matching tabs are shown and all
            // others hidden.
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
