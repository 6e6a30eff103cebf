/*
 * Fills ListPanel with one BeginnersQuestPointRewardRow for each DailyEventReward entry, in list
 * order, loading the row prefab and instancing it under the panel.
 */
using UnityEngine;

namespace UI.BeginnersQuest
{
    // 한 일자(단계)별 보상 정보 정보
    public class BeginnersQuestPointRewardInfo : MonoBehaviour
    {
        // 보상 리스트
        public GameObject ListPanel;

        public void Init()
        {
            var dailyEventReward = Contexts.Meta.GD.GetList<GameData.JsonObject.DailyEventReward>();
            for (var i = 0; i < dailyEventReward.Count; i++)
            {
                var rowPrefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_pub", "BeginnersQuestPointRewardRow");
                var rowInst = rowPrefab.CreateInst(ListPanel.transform, false);
                // Steps are numbered from 1, so the entry at index 0 shows step 1.
                rowInst.GetComponent<BeginnersQuestPointRewardRow>().Init(i + 1, dailyEventReward[i].rewValus);
            }
        }
    }
}
