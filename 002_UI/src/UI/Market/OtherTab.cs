/*
 * Switches the market's sub tabs. Choosing a sub tab type marks its toggle selected without firing
 * the toggle's notification, activates only the SubTab objects whose SubCategory matches, and
 * passes the type to the parent Market through SettingSubTab. The last chosen type is kept and
 * applied again each time the component is enabled.
 */
using System.Collections.Generic;
using UI.BaseAnimationToggleComponents;
using UI.ButtonComponents;
using UI.Shop.MarketTab_02;

namespace UI.Market
{
    public class OtherTab : UnityEngine.MonoBehaviour
    {
        public List<BaseToggle> Toggles; //0 day 1 week 2 month 3 jewel
        public List<SubTab> TabList;

        private Market Market { get; set; }

        /// <summary>
        /// Stays None until a tab is chosen, so the first OnEnable does nothing.
        /// </summary>
        private Market.SubTabType _subTab = Market.SubTabType.None;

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
            {
                return;
            }

            // Toggles is indexed by the enum's integer value, so its order must match
            // Market.SubTabType.
            Toggles[(int)sub].SetToggleStateWithoutNotify(ToggleState.Selected, true);
            SetSwitchTab(sub);
        }

        private void OnEnable()
        {
            Initialized(_subTab);
        }

        private void SetSwitchTab(Market.SubTabType sub)
        {
            // Re-selecting the current type returns here, so an OnEnable with an unchanged _subTab
            // only re-selects the toggle.
            if (_subTab == sub)
            {
                return;
            }
            _subTab = sub;

            TabList.ForEach((tab) =>
            {
                tab.gameObject.SetActive(tab.SubCategory == sub);
            });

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
