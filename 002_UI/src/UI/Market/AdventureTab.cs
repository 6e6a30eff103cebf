/*
 * Keeps one sub-tab of a market page selected and visible. A toggle click goes to SetSwitchTab,
 * which records the chosen Market.SubTabType, shows the matching TabList entry, hides the rest and
 * passes the choice to the parent Market found in Awake. OnEnable replays the last recorded
 * sub-tab through Initialized.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI.Market
{
    public class AdventureTab : MonoBehaviour
    {
        /// <summary>
        /// Stays None until a sub-tab is chosen; while it is None, OnEnable does nothing.
        /// </summary>
        private Market.SubTabType _subTab = Market.SubTabType.None;
        public List<ButtonComponents.BaseToggle> Toggles;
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

            // Toggles is indexed by the enum's numeric value, so the list order must follow
            // SubTabType.
            Toggles[(int)sub].SetToggleStateWithoutNotify(BaseAnimationToggleComponents.ToggleState.Selected, true);
            SetSwitchTab(sub);
        }

        private void OnEnable()
        {
            Initialized(_subTab);
        }

        private void SetSwitchTab(Market.SubTabType sub)
        {
            // On re-enable, _subTab already equals sub, so only the toggle visual is restored and
            // Market is not notified again.
            if (_subTab == sub)
                return;

            _subTab = sub;
            GameObject activeGameObject = null;

            // Every tab is hidden first; the last tab whose SubCategory matches is kept and
            // re-activated after the loop.
            foreach (var tab in TabList)
            {
                tab.gameObject.SetActive(false);
                if (tab.SubCategory == sub)
                    activeGameObject = tab.gameObject;
            }

            activeGameObject.gameObject.SetActive(true);
            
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
