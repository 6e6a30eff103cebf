/*
 * Fills one area slot. Outside areas 1 to 19 the slot is deactivated; otherwise it writes the
 * number, swaps in the per-area icon prefab and hides all three lock-state panels.
 */
using UnityEngine;
using FF;

namespace UI.WorldMap {
    public partial class AroundAreaSlot : MonoBehaviour {
        /// <summary>
        /// This is separate from AroundAreaBar.CUR_MAX_AREA, so both must change together for the
        /// shadows and slots to agree.
        /// </summary>
        const int CUR_MAX_AREA = 19;

        public GameObject areaPanelUnlocked;
        public GameObject areaPanelUnlockable;
        public GameObject areaPanelLocked;

        public LocalizedText areaText;

        public Transform areaIconTransform;


        public void SetArea(int area) {
            bool show = 1 <= area && area <= CUR_MAX_AREA;
            gameObject.SetActive(show);

            if (show) {
                areaText.SetText(area.ToString());

                // Clearing the old children first keeps repeated calls from stacking icons.
                areaIconTransform.gameObject.DestroyAllChildren();

                string pathAreaSlotIcon = $"AreaSlot/AreaSlotIcon_{area}";
                Meta.PrefabAsset assetAreaSlotIcon = Contexts.Meta.AssetService.LoadAssetPrefab("ui", pathAreaSlotIcon);
                assetAreaSlotIcon.CreateInst(areaIconTransform, false);

                areaPanelUnlocked.SetActive(false);
                areaPanelUnlockable.SetActive(false);
                areaPanelLocked.SetActive(false);
            }
        }
    }
}
