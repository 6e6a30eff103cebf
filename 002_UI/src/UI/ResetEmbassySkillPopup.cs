/*
 * Popup for resetting the embassy skills of one region. Init sums the region coin spent on that
 * region's skill levels, shows it with the diamond cost, and enables the reset button only when
 * something was spent and the cost is affordable. A successful reset response is applied to the
 * world and logged. Each returned skill level is written back, SkillLevelResetedEvent is raised,
 * the popup closes, and the rewards popup opens.
 */
using GameEnums;
using FENVOLIA.Backend;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class ResetEmbassySkillPopup : T2MenuUI
    {
        public Text RegionCoinText;
        public ButtonComponents.DarkableButton ResetButton;
        public CostBoard CostBoard;
        /// <summary>
        /// Region chosen in Init. It is used for coin totals, the reset log and nothing else.
        /// </summary>
        private Region _region;

        public event EventHandler SkillLevelResetedEvent;

        /// <summary>
        /// The total is computed before the button state because a zero total disables the button
        /// even when the cost can be paid.
        /// </summary>
        public void Init(Region region)
        {
            _region = region;
            // cost
            long totalCoin = GetTotalUsedRegionCoin();
            RegionCoinText.text = Utilities.FFInteger.FormattedStr(totalCoin, Utilities.FFInteger.FormatType.A);

            GameData.JsonObject.ConstValu resetCost = Contexts.GameData.Get<GameData.JsonObject.ConstValu>("EMBASSY_RESET_COST");

            CostBoard.SetCost(CrnType.diamond, resetCost.valuObj.CRN.amount, false);
            // reset btn
            var isEnabled = true;
            if (totalCoin <= 0 || !Contexts.World.HasConsumable(resetCost.valuObj))
            {
                isEnabled = false;
            }
            ResetButton.SetButtonState(isEnabled ? global::ButtonComponents.DarkableButtonComponents.ButtonState.Enabled : global::ButtonComponents.DarkableButtonComponents.ButtonState.Disabled, false);
        }

        /// <summary>
        /// For every EmbassySkill value, adds the coin of each level row at or below that skill's
        /// current level in the region. For example, a skill at level 2 with rows costing 10, 20
        /// and 40 for levels 1 to 3 adds 30. A skill at level 0 adds nothing.
        /// </summary>
        private long GetTotalUsedRegionCoin()
        {
            int regionCoinCount = 0;
            // One shared level table is used for every skill. Its rows are not filtered by region
            // or skill.
            var embassyRegionSkillLevelList = Contexts.Meta.GD.GetList<GameData.JsonObject.EmbassyRegionSkillLevel>();
            foreach (var skill in (EmbassySkill[])Enum.GetValues(typeof(EmbassySkill)))
            {
                var skillEntity = Contexts.World.GetEmbassySkillEntity(_region, skill);
                foreach (var skillOpenLevelCoinValue in
                    embassyRegionSkillLevelList.Where(item => item.level <= skillEntity.worldEmbassySkillLevel.Value)
                    .Select(item => item.coin)
                    )
                {
                    regionCoinCount += skillOpenLevelCoinValue;
                }
            }

            return regionCoinCount;
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        /// <summary>
        /// Does nothing when the answer is not OK, so the popup stays open.
        /// </summary>
        private void OnSkillResetResponse(L3FuncRes l3FuncRes)
        {
            var res = FuncHelper.FuncResFromL3Res<FF.Res.EmbassySkillReset>(l3FuncRes);
            if (res.IsOK)
            {
                Contexts.World.ApplyChanges(res);
                var skillLog = new FF.GameLog.LogData.embassy.embassy_skill();
                // The log takes the returned rewards and the region name before it is sent.
                skillLog.AddPrData(res.addValuResults);
                skillLog.SetDataOnReset(_region.ToString());
                FF.GameLog.GameLog.Log(skillLog, false);
                // Levels come from the response rather than being set to zero locally. Each entry
                // addresses its own region and skill.
                foreach (var skillGrowth in res.skillsUpdated)
                {
                    Contexts.World.GetEmbassySkillEntity(skillGrowth.regionID, skillGrowth.skillID).ReplaceWorldEmbassySkillLevel(skillGrowth.level);
                }
                SkillLevelResetedEvent.Invoke(this, EventArgs.Empty);
                // Closes before opening the rewards popup, so that popup shows the returned
                // addValuResults on its own.
                Close();
                FF.UIOpener.OpenCommonValuPopupUI(res.addValuResults);
            }
        }

        private void OnGoToJewelShop()
        {
            Close();
            FF.UITempNavigator.Shortcut_ShopJewelTab();
        }
    }
}
