/*
 * Fills four rows that compare an embassy region's effects between an old level and a new level:
 * market slot count, market item tier, market discount and skill level cap. Each value text shows
 * the new level's figure. It uses BetterValueTextColor when the new value beats the old one, and
 * ValueTextColor otherwise. Rows are read by index from EffectNameTexts and EffectValueTexts, so
 * both lists need at least four entries.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

namespace UI
{

	public class EmbassyDevelopedPopup : T2MenuUI
	{
        public List<Text> EffectNameTexts;
        public List<Text> EffectValueTexts;

        public Color ValueTextColor;
        public Color BetterValueTextColor;

        public void Init(GameEnums.Region region, int oldLevel, int newLevel)
        {
            // Both level rows are looked up by the region's enum name and the given level numbers.
            var oldEmbassyRegionLevelData = Contexts.GameData.GetEmbassyRegionLevel(region.ToString(), oldLevel);
            var newEmbassyRegionLevelData = Contexts.GameData.GetEmbassyRegionLevel(region.ToString(), newLevel);

            // 1줄 마켓 슬롯 칸수
            Text marketSlotNameText = EffectNameTexts[0];
            Text marketSlotValueText = EffectValueTexts[0];

            marketSlotNameText.text = Contexts.Meta.TextService.Get("EMBASSY_REGION_MARKET_GOODS");
            marketSlotValueText.text = Contexts.Meta.TextService.Get("MARKET_EMBASSY_REGION_COUNT", newEmbassyRegionLevelData.marketSlot);
            // The comparison is strict less-than, so an unchanged slot count keeps the normal
            // color.
            marketSlotValueText.color = oldEmbassyRegionLevelData.marketSlot < newEmbassyRegionLevelData.marketSlot ? BetterValueTextColor : ValueTextColor;

            // 2줄 아이템 등급
            Text marketTierNameText = EffectNameTexts[1];
            Text marketTierValueText = EffectValueTexts[1];
            marketTierNameText.text = Contexts.Meta.TextService.Get("EMBASSY_REGION_MARKET_TIER");

            // 이전 아이템 등급
            List<GameData.JsonObject.MarketPrdList> marketPrdDataList = Contexts.GameData.GetList<GameData.JsonObject.MarketPrdList>()
                .Where(item => item.marketSetID.Equals($"SPE_{region.ToString()}"))
                .OrderBy(item => item.minEmbassyLv).ToList();

            // Market product rows for the region's special set are sorted by minEmbassyLv. The
            // tier for a level is the last row whose minEmbassyLv is strictly below that level.
            // With minimums 0, 5 and 10 and an oldLevel of 7, the row with 5 is chosen, and its
            // position gives a tag count of 2.
            GameData.JsonObject.MarketPrdList oldMarketPrdData = marketPrdDataList.Where(item => item.minEmbassyLv < oldLevel).LastOrDefault();
            // When no row qualifies for the old level, the old tier counts as 1.
            int oldTagCount = oldMarketPrdData == null ? 1 : (marketPrdDataList.FindIndex(item => item.id == oldMarketPrdData.id) + 1);

            GameData.JsonObject.MarketPrdList newMarketPrdData = marketPrdDataList.Where(item => item.minEmbassyLv < newLevel).LastOrDefault();
            int newTagCount = marketPrdDataList.FindIndex(item => item.id == newMarketPrdData.id) + 1;

            marketTierValueText.text = Contexts.Meta.TextService.Get("MARKET_EMBASSY_REGION_COUNT_STEP", newTagCount);
            marketTierValueText.color = oldTagCount < newTagCount ? BetterValueTextColor : ValueTextColor;

            // 3줄 마켓 할인율
            Text marketDiscountRateNameText = EffectNameTexts[2];
            Text marketDiscountRateValueText = EffectValueTexts[2];

            marketDiscountRateNameText.text = Contexts.Meta.TextService.Get("EMBASSY_REGION_MARKET_DISCOUNT");
            // The rate is scaled to a whole percent and truncated, so 0.155 shows as 15. Anything
            // under 0.01 becomes 0 and shows the no-discount text.
            int percentDiscount = (int)(newEmbassyRegionLevelData.marketDiscountRate * 100);
            marketDiscountRateValueText.text = percentDiscount == 0? Contexts.Meta.TextService.Get("MARKET_EMBASSY_REGION_NODISCOUNT") : Contexts.Meta.TextService.Get("MARKET_EMBASSY_REGION_DISCOUNT", percentDiscount);
            marketDiscountRateValueText.color = oldEmbassyRegionLevelData.marketDiscountRate < newEmbassyRegionLevelData.marketDiscountRate ? BetterValueTextColor : ValueTextColor;

            // 4줄 스킬 레벨
            GameData.JsonObject.EmbassyRegionSkillLevel embassyRegionSkillLevelData = Contexts.GameData.GetList<GameData.JsonObject.EmbassyRegionSkillLevel>().OrderBy(item => item.unlockRegLv).FirstOrDefault();


            // The threshold is the lowest unlockRegLv across all skill level rows. At or above it,
            // the row shows the new level as the cap in the better color. Below it, the row shows
            // 0 in the normal color.
            if (newLevel >= embassyRegionSkillLevelData.unlockRegLv)
            {
                Text skillLevelNameText = EffectNameTexts[3];
                Text skillLevelValueText = EffectValueTexts[3];
                skillLevelNameText.text = Contexts.Meta.TextService.Get("EMBASSY_REGION_SKILL_LEVEL_MAXUP");
                skillLevelValueText.text = $"{newLevel}";
                skillLevelValueText.color = BetterValueTextColor;
            }
            else
            {
                Text skillLevelNameText = EffectNameTexts[3];
                Text skillLevelValueText = EffectValueTexts[3];

                EffectNameTexts[3].gameObject.SetActive(true);
                EffectValueTexts[3].gameObject.SetActive(true);

                skillLevelNameText.text = Contexts.Meta.TextService.Get("EMBASSY_REGION_SKILL_LEVEL_MAXUP");
                skillLevelValueText.text = "0";
                skillLevelValueText.color = ValueTextColor;
            }
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }
    }

}
