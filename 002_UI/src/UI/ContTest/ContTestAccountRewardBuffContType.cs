/*
 * One row of the reward-buff comparison: a header naming the feature, plus one child text line per
 * buff. The lines come either from a client-side dictionary or from a server reply. Both paths use
 * the same line format and fall back to a single "(No Buff)" line, so the two sides line up row by
 * row.
 */
using FF.Res;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
    public class ContTestAccountRewardBuffContType : MonoBehaviour
    {
        public Text ContType;
        public GameObject BuffTexts;

        /// <summary>
        /// The dictionary maps source to reward type to value, and each inner pair becomes one
        /// line. For example, source "X", type "gold" and value 12.6 give "X: gold +13%", because
        /// the ### format rounds to a whole number.
        /// </summary>
        public void SetFromRewardBuffsBySource(
            GameEnums.PsvEffRewardFeature rewFeat,
            GameEnums.DictRewardBuffsBySource rewardBuffsBySource
        )
        {
            ContType.text = "[CLIENT] " + rewFeat.ToString();

            int count = 0;
            foreach (string buffSrc in rewardBuffsBySource.Keys)
            {
                var modFeatAddVal = rewardBuffsBySource[buffSrc];
                var buffSrcForClosure = buffSrc;

                foreach (string rewT in modFeatAddVal.Keys)
                {
                    float value = modFeatAddVal[rewT];
                    AddRewardBuffText(string.Format("{0}: {1} +{2:###}%", buffSrcForClosure, rewT, value));
                    count++;
                }
            }

            if (count == 0)
            {
                AddRewardBuffText("(No Buff)");
            }
        }

        /// <summary>
        /// Server side of the comparison: asks "field/testGetRewardBuffsActive" for the feature's
        /// active reward buffs; OnGetRewardBuffsActiveResult adds the lines.
        /// </summary>
        public void StartQueryBuffs(GameEnums.PsvEffRewardFeature rewFeat)
        {
            ContType.text = "[SERVER] " + rewFeat.ToString();
            var param = new FF.Param.FieldTestGetRewardBuffsActive() { rewFeat = rewFeat.ToString() };
            Contexts.Start.Server.CallSeqNoAPI("field/testGetRewardBuffsActive", param, OnGetRewardBuffsActiveResult);
        }

        /// <summary>
        /// Each call instantiates a new prefab under BuffTexts; existing lines are never cleared
        /// here.
        /// </summary>
        private void AddRewardBuffText(string text)
        {
            var buffText = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Account/RewardBuffBuffText")
                .CreateInst(BuffTexts.transform, false);

            buffText.GetComponentInChildren<Text>().text = text;
        }

        /// <summary>
        /// A reply that is not OK returns before adding any line, leaving only the [SERVER] header.
        /// An OK reply with no buffs gets the "(No Buff)" line.
        /// </summary>
        private void OnGetRewardBuffsActiveResult(L3FuncRes level3FuncRes)
        {
            FieldTestGetRewardBuffsActive funcRes =
                FuncHelper.FuncResFromL3Res<FieldTestGetRewardBuffsActive>(level3FuncRes);
            if (!funcRes.IsOK)
            {
                return;
            }

            int count = 0;
            foreach (var buffsBySrc in funcRes.rewardBuffsBySource)
            {
                string buffSrc = buffsBySrc.buffSrc;
                foreach (var rewardBuff in buffsBySrc.rewardBuffs)
                {
                    AddRewardBuffText(string.Format("{0}: {1} +{2:###}%", buffSrc, rewardBuff.rewT, rewardBuff.value));
                    count++;
                }
            }

            if (count == 0)
            {
                AddRewardBuffText("(No Buff)");
            }
        }
    }
}
