/*
 * Shows the supply icon for a region next to a "+point" label. The icon is taken from the UI pool
 * into RegionIconSlot by the region's enum name, and it is returned to the pool on destroy.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.Asset;

namespace UI.IconComponent
{
    public class RegionPointPanel : MonoBehaviour
    {
        public Text PointText;
        public GameObject RegionIconSlot;

        private ObjectFromSPA _regionIcon;

        public void Init(GameEnums.Region region, int point)
        {
            _regionIcon = SPAPool.GetUI("ui_icon", $"IconComponent/UnitIconComponent/RegionIcons/Supplies_{region}", RegionIconSlot.transform);

            if (_regionIcon != null)
                _regionIcon.gameObject.SetActive(true);

            // A point of 5 is shown as "+5".
            PointText.text = $"+{point}";
        }

        protected void OnDestroy()
        {
            SPAPool.Return(ref _regionIcon);
        }
    }
}
