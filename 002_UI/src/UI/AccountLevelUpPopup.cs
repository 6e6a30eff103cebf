/*
 * Shows the old and new account level, puts the first reward result's final value object in an
 * icon grid, and plays the level-up sound and animator trigger. OnDestroy cleans up the grid and
 * drops its references.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using FF.Types.Valu;
using UI.IconGrids;
using FF.Res;

namespace UI
{
    public class AccountLevelUpPopup : T2MenuUI
    {
		
		public Text OldLevelText;
		public Text LevelText;
		
		public ValuIconGrid ValuIconGrid;
		[SerializeField] private Animator m_kAnimator;

        public void Init(int oldLevel, int level, List<AddValuResult> addValuResults)
        {
            OldLevelText.text = $"{oldLevel}";
            LevelText.text = $"{level}";

            List<ValuObj> list = new List<ValuObj>();
            // Only one icon is shown: the FinalValuObj of the first entry in addValuResults; any
            // further results are not displayed.
            list.Add(addValuResults.Select(result => result.FinalValuObj).FirstOrDefault());
            ValuIconGrid.Init(list);
            
            PlayLevelUpAnimation();
        }

        private void PlayLevelUpAnimation()
        {
            Controllers.AudioController.PlaySFX("UI_USER_LEVELUP_001");
            m_kAnimator.SetTrigger("levelup");
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }
        
        
        protected override void OnDestroy()
        {
            base.OnDestroy();
            
            // Unity's implicit bool check skips CleanUp when the grid is unassigned or already
            // destroyed.
            if (ValuIconGrid)
            {
                ValuIconGrid.CleanUp();
            }
            
            ValuIconGrid = null;
            m_kAnimator = null;
            
            OldLevelText = null;
            LevelText = null;
        }
    }
}
