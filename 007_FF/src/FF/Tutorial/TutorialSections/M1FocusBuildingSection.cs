/*
 * Treats the village as open while the VillageTab's Canvas is enabled. The Canvas is looked up
 * once and cached.
 */
using UnityEngine;

namespace FF.Tutorial.TutorialSections
{
    public abstract class M1FocusBuildingSection : FocusBuildingSection
    {
        Canvas _villageTabCanvas;

        protected override bool IsVillageOpened()
        {
            if (null == _villageTabCanvas)
            {
                GameObject villageTab = GetVillageTab();
                _villageTabCanvas = villageTab.GetComponent<Canvas>();
            }

            return _villageTabCanvas.enabled;
        }

        /// <summary>
        /// Find returns null for a wrong path, so .gameObject throws; in FocusBuildingSection's
        /// coroutine that exception aborts the section.
        /// </summary>
        protected GameObject GetVillageTab()
        {
            // BattleSceneUI/MainBase/SafeAreaPanel1/Contents/Tabs/VillageTab
            return _toolkit.GetBattleSceneUI().transform.Find("BattleSceneUI/MainBase/SafeAreaPanel1/Contents/Tabs/VillageTab").gameObject;
        }
    }
}
