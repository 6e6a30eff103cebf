/*
 * Builds a comparison list of reward buffs. For every PsvEffRewardFeature except NULL_VAL it
 * creates one row that asks the server for that feature's active buffs. A second pass then creates
 * another row per feature, filled from the client's own CalcRewardBuffs result.
 */
using System;
using FF;
using FF.Res;
using FENVOLIA.Backend;
using UnityEngine;

namespace UI.ContTest
{
    public class ContTestAccountRewardBuff : ContTestWindowBase
    {
        public GameObject ContentTypeRows;

        protected override void Start()
        {
            base.Start();

            // All server rows are created before any client row, so server rows come first and
            // client rows second, each in enum order. The server rows get their lines later, when
            // their replies arrive.
            foreach (GameEnums.PsvEffRewardFeature rewFeat in Enum.GetValues(typeof(GameEnums.PsvEffRewardFeature)))
            {
                if (rewFeat == GameEnums.PsvEffRewardFeature.NULL_VAL)
                    continue;

                var contTypeRow = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Account/RewardBuffContType")
                    .CreateInst(ContentTypeRows.transform, false);

                ContTestAccountRewardBuffContType contTestRewardBuffContType =
                    contTypeRow.GetComponent<ContTestAccountRewardBuffContType>();

                contTestRewardBuffContType.StartQueryBuffs(rewFeat);
            }

            foreach (GameEnums.PsvEffRewardFeature rewFeat in Enum.GetValues(typeof(GameEnums.PsvEffRewardFeature)))
            {
                if (rewFeat == GameEnums.PsvEffRewardFeature.NULL_VAL)
                    continue;
                var contTypeRow = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Account/RewardBuffContType")
                    .CreateInst(ContentTypeRows.transform, false);

                ContTestAccountRewardBuffContType contTestRewardBuffContType =
                    contTypeRow.GetComponent<ContTestAccountRewardBuffContType>();
                GameEnums.DictRewardBuffsBySource sdRB = Contexts.World.CalcRewardBuffs(rewFeat);
                contTestRewardBuffContType.SetFromRewardBuffsBySource(rewFeat, sdRB);
            }
        }
    }
}
