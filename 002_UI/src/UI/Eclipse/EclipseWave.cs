/*
 * Shows an Eclipse battle's boss targets and a chest button. Initialize fills the targets from
 * boss IDs, ShowKillMark marks the defeated ones, and the chest button opens the reward popup
 * while the battle is paused.
 */
using System.Collections.Generic;
using FF;
using UI.ButtonComponents;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Eclipse
{
    public class EclipseWave : MonoBehaviour
    {
        public BaseButton ChestButton;
        public List<EclipseWaveTarget> WaveTargets;
        
        bool _chestButtonOn;
        
        /// <summary>
        /// Targets beyond the boss count are hidden, and extra boss IDs are ignored. With 3 targets
        /// and 2 bosses, targets 0 and 1 get thumbnails and target 2 is hidden.
        /// </summary>
        public void Initialize(List<string> bossIDs)
        {
            int bossCount = bossIDs.Count;
            for (int targetIndex = 0; targetIndex < WaveTargets.Count; ++targetIndex)
            {
                var isWaveTargetActive = targetIndex < bossCount;
                WaveTargets[targetIndex].gameObject.SetActive(isWaveTargetActive);
                if(isWaveTargetActive)
                    WaveTargets[targetIndex].SetThumbnail(bossIDs[targetIndex]);
            }
        }

        /// <summary>
        /// Marks the first `wave` targets. A value above WaveTargets.Count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void ShowKillMark(int wave)
        {
            for (int waveIndex = 0; waveIndex < wave; ++waveIndex)
            {
                WaveTargets[waveIndex].ShowKillMark();
            }
        }

        public void OnChestButtonClick()
        {
            if (false == _chestButtonOn)
                return;
            // The pause is lifted by the CloseEvent handler that is attached to the popup below.
            UIBattlePauseHelper.Pause();
            UIOpener.OpenMenuUI("ui_eclipse", "EclipseRewardPopup", go =>
            {
                var popup = go.GetComponent<EclipseRewardPopup>();
                popup.CloseEvent += (sender, args) => UIBattlePauseHelper.Unpause();
            });
        }

        public void SetChestButtonActive(bool active)
        {
            _chestButtonOn = active;
        }
    } 
}
