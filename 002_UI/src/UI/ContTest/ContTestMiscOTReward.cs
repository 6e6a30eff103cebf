/*
 * Lists every OneTimeReward record as a button and lets the tester claim one. A press reads the
 * reward id back from the button's parameters and skips rewards already taken. Otherwise it asks
 * the world context to take the reward; on success it shows the granted values in a popup, and on
 * failure it does nothing beyond closing the loading UI.
 */
using FF;
using FF.Res;
using GameData.JsonObject;
using GameEnums;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.ContTest
{
    public class ContTestMiscOTReward : ContTestWindowBase
    {

        public GameObject OTRewardButtons;

        protected override void Start()
        {
            base.Start();
            var otRewards = Contexts.GameData.GetList<OneTimeReward>();
            
            foreach (var otReward in otRewards)
            {
                
                GameObject inst = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Misc/MiscButton").CreateInst(OTRewardButtons.transform);

                var button = inst.AddComponent<ContTestButton>();
                // The raw id is stored even when it is null; only the label below substitutes an
                // empty string.
                button.Params.Strs["otrID"] = otReward.id;
                button.OnClick.AddListener(OnTakeRewardButtonPressed);
                
                var buttonText = inst.GetComponentInChildren<Text>();
                buttonText.text = otReward.id ?? "";
            }
        }

        private void OnTakeRewardButtonPressed(ContTestButtonParams prms)
        {
            string otrID = prms.Strs["otrID"];
            
            // An already-taken reward is ignored silently, with no toast or popup.
            if (Contexts.World.IsOneTimeRewardTaken(otrID))
            {
                // If already, do nothing.
                return;
            }
            
            // Both the success and failure callbacks close the same loading UI key, so it is
            // closed whichever way the call ends; only success shows the result popup.
            Contexts.World.CallTakeOneTimeReward(otrID, res =>
            {
                UIOpener.CloseLoadingUI("oneTimeReward/takeReward");

                UIOpener.OpenCommonValuPopupUI(res.addValuResults);
            }, res =>
            {
                UIOpener.CloseLoadingUI("oneTimeReward/takeReward");
            } );
        }
    }
}
