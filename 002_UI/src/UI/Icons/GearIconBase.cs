/*
 * Draws gear art from the Gear game data for GearID: a thumbnail, an optional region icon, and a
 * frame and background chosen by grade, plus upgrade pips and an enchanted tag. Pooled parts are
 * returned before their replacements are fetched. CleanUp returns them all and clears GearID, so
 * the next SetGearID reloads. IsShowingGear lets callers test whether the icon already shows a
 * given gear, upgrade level and MCItemID.
 */
using FF.Types;
using GameData.JsonObject;
using UI.Asset;
using UI.IconComponent;
using UnityEngine;
using FENVOLIA.Unity;
using Utilities;

namespace UI.Icons
{
    /// <summary>
    /// GearIcon와 GearInfoUI 에서 공유하는 형태
    /// </summary>
    public abstract class GearIconBase : Icon
    {
        public GameObject RegionBase;
        public GameObject RegionIconPanel;
        protected ObjectFromSPA _regionIcon;
        public GameObject FramePanel;
        protected ObjectFromSPA _frame;
        public GameObject BackgroundPanel;
        protected ObjectFromSPA _background;
        public GameObject EnchantedTag;
        public GameObject UpgradeParent;
        public IconAnimator      IconAnimator;
        public string GearID { get; private set; }
        public int    Upgrade { get; private set; }
        public string MCItemID { get; private set; }

        protected void Init(string gearID)
        {
            base.Init();
            SetGearID(gearID);
            SetUpgrade(0);
            SetMCItemID(null);
        }
        
        public void SetGearID(string gearID)
        {
            AssertInitialized();

            // The same ID means the art is already loaded, so nothing is fetched again. CleanUp
            // nulls GearID so that a recycled icon is not skipped by this check.
            if (GearID == gearID)
                return;

            GearID = gearID;
            Gear gearData = Contexts.GameData.Get<Gear>(gearID);
            SetThumbnail("ui_geariconthumbnail", gearData.IconImagePath);
            UpdateRegionIconPanel();
            UpdateFramePanel();
            UpdateBackgroundPanel();
        }

        public void SetUpgrade(int upgrade)
        {
            AssertInitialized();

            // Without an UpgradeParent the call returns before storing Upgrade, so the property
            // keeps its previous value, and IsShowingGear compares against that value.
            if (!UpgradeParent)
                return;

            Upgrade = upgrade;

            int childCount = UpgradeParent.transform.childCount;
            int count = 0;
            foreach (Transform child in UpgradeParent.transform)
            {
                // Children are lit in order. For example, upgrade 2 with five children turns on
                // the first two and turns off the other three.
                child.gameObject.SetActive(count < upgrade);
                count++;
            }
        }

        public void SetMCItemID(string mcItemID)
        {
            AssertInitialized();
            
            if(!EnchantedTag)
                return;

            MCItemID = mcItemID;
            // The tag shows for any non-empty MCItemID; both null and empty hide it.
            EnchantedTag.SetActive(!string.IsNullOrEmpty(MCItemID));
        }
        
        private void UpdateRegionIconPanel()
        {
            // The previous region icon goes back to the pool first, so a gear without a region
            // ends up with none.
            SPAPool.Return(ref _regionIcon);

            Gear gearData = Contexts.GameData.Get<Gear>(GearID);
            if (gearData.Region != GameEnums.Region.NULL_VAL)
            {
                _regionIcon = SPAPool.GetUI("ui_icon", "IconComponent/UnitIconComponent/RegionIcons/" + gearData.region, RegionIconPanel.transform);
                if (_regionIcon != null)
                {
                    _regionIcon.gameObject.SetActive(true);
                }
            }
            
            // RegionBase is shown only when a region icon was actually obtained from the pool.
            if(RegionBase)
                RegionBase.SetActive(_regionIcon != null);
        }
        
        private void UpdateFramePanel()
        {
            SPAPool.Return(ref _frame);

            Gear gearData = Contexts.GameData.Get<Gear>(GearID);
            // The frame prefab, and the background below, are picked by the gear's GradeName.
            _frame = SPAPool.GetUI("ui_icon", string.Format("IconComponent/GearIconComponent/Frames/{0}", gearData.GradeName), FramePanel.transform);
            _frame.gameObject.SetActive(true);
        }

        private void UpdateBackgroundPanel()
        {
            SPAPool.Return(ref _background);
            
            Gear gearData = Contexts.GameData.Get<Gear>(GearID);
            _background = SPAPool.GetUI("ui_icon", string.Format("IconComponent/GearIconComponent/Backgrounds/{0}", gearData.GradeName), BackgroundPanel.transform);
            _background.gameObject.SetActive(true);
        }

        public override void CleanUp()
        {
            base.CleanUp();
            SPAPool.Return(ref _regionIcon);
            _regionIcon = null;
            SPAPool.Return(ref _frame);
            SPAPool.Return(ref _background);
            GearID = null;
        }

        public virtual bool IsShowingGear(string gearID, int upgrade, string mcItemID)
        {
            if (GearID != gearID)
                return false;
            
            if (Upgrade != upgrade)
                return false;

            if (MCItemID != mcItemID)
                return false;

            return true;
        }
    }
}
