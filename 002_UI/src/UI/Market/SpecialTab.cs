/*
 * Switches the market's sub tabs like OtherTab, but with a default sub tab. On Awake it closes
 * every ControlSubCategory and takes the default type from the SubMenu child at index 2. The first
 * Initialized call after creation or after ResetUI selects that default instead of the requested
 * type; later calls select the requested one. Switching activates the matching SubTab objects and
 * forwards the type to the parent Market.
 */
using System.Collections.Generic;
using UI.BaseAnimationToggleComponents;
using UI.ButtonComponents;
using UI.Shop.MarketTab_02;

namespace UI.Market
{
    public class SpecialTab : UnityEngine.MonoBehaviour
    {
        public List<BaseToggle> Toggles; //0 day 1 week 2 month 3 jewel
        public List<SubTab> TabList;

        public List<ControlSubCategory> ControlSubCategoryList; //0 day 1 week 2 month 3 jewel
        public UnityEngine.Transform SubMenu;

        private Market Market { get; set; }

        private Market.SubTabType _subTab = Market.SubTabType.None;
        private Market.SubTabType _defaultSubTab = Market.SubTabType.None;

        private bool _initialized = false;
        
        private void Awake()
        {
            if (Market == null)
            {
                Market = GetComponentInParent<Market>();
            }
            ControlSubCategoryList.ForEach((category) =>
            {
                category.CloseCategory();
            });

            // Runs only when SubMenu has children; _defaultSubTab stays None if the child at index
            // 2 has no ControlSubCategory.
            for (int i = 0; i < SubMenu.childCount; i++)
            {
                var category = SubMenu.GetChild(2).GetComponent<ControlSubCategory>();
                if (category != null)
                {
                    _defaultSubTab = category.SubCategory;
                    break;
                }
            }
        }

        public void Initialized(Market.SubTabType sub)
        {
            // A None request returns before the first-time branch, so it does not apply the
            // default.
            if (sub == Market.SubTabType.None)
            {
                return;
            }

            if (_initialized == false)
            {
                // The toggle index is the enum's integer value, so Toggles must follow
                // Market.SubTabType order.
                Toggles[(int)_defaultSubTab].SetToggleStateWithoutNotify(ToggleState.Selected, true);
                SetSwitchTab(_defaultSubTab);
                _initialized = true;
                return;
            }

            Toggles[(int)sub].SetToggleStateWithoutNotify(ToggleState.Selected, true);
            SetSwitchTab(sub);
        }

        private void SetSwitchTab(Market.SubTabType sub)
        {
            // Choosing the type already shown does nothing, so Market.SettingSubTab is not called
            // again.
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

        public void ResetUI()
        {
            // The next Initialized call that is not None will select the default sub tab again.
            _initialized = false;
        }
    }
}
