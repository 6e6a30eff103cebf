using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// Reward picture on the victory result: one state object per reward count, and the one for
    /// the current count (the last one for larger counts) is the only one shown.
    /// </summary>
    public class FieldBattleVictoryReward : MonoBehaviour
    {
        public List<GameObject> RewardStates = new List<GameObject>();

        public int RewardState { get; private set; }

        public void SetRewardState(int rewardCount)
        {
            RewardState = Mathf.Clamp(rewardCount, 0, RewardStates.Count - 1);
            for (int i = 0; i < RewardStates.Count; i++)
                RewardStates[i].SetActive(i == RewardState);
        }
    }
}
