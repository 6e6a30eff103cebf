/*
 * Reward preview popup. Initialized sets the title from a text ID and fills the icon grid with the
 * reward values, the Android back button closes the popup, and destruction cleans up the grid.
 */
using System.Collections.Generic;
using Entitas;
using FF;
using FF.Types.Valu;
using UI.IconGrids;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.DungeonCommon {
    public class DungeonRandomRewardPopup : T2MenuUI
    {
        public LocalizedText Name;
        public ValuIconGrid RewardIconGrid;
        
        public void Initialized(string strNameTextID, List<ValuObj> a_listValuObjs)
        {
            Name.SetText(strNameTextID);
            RewardIconGrid.Init(a_listValuObjs);
        }
        
        public override void OnAndroidBackButton()
        {
            Close();
        }

        /// <summary>
        /// Unity's overloaded bool check skips cleanup when the grid is unset or already destroyed.
        /// </summary>
        protected override void OnDestroy() {
            if (RewardIconGrid)
                RewardIconGrid.CleanUp();
        }
    }
}
