using System;
using System.Linq;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;

namespace UI.EmbassyComponent
{
    /// <summary>
    /// Shows the effect a region skill currently grants for one bonus slot, or a sample of the
    /// first effect while it is locked, plus a preview of the next effect.
    /// </summary>
    public class BonusEffectRow : MonoBehaviour
    {
        GameEnums.Region _region;
        GameEnums.EmbassySkill _skillType;
        protected int _bonusEffectIndex;
        protected int _skillLevel;

        public Text BonusEffectText;

        public GameObject NextBonusEffectPanel;
        public Text NextBonusEffectText; 

        public Text NextBonusEffectRequireLevelText;

        public Color ActiveColor;
        public Color InactiveColor;

        public void Initialize(GameEnums.Region region, GameEnums.EmbassySkill skillType, int skillLevel, int bonusEffectIndex)
        {
            _region = region;
            _skillType = skillType;
            _skillLevel = skillLevel;
            _bonusEffectIndex = bonusEffectIndex;
            UpdateBonusEffectRow();
        }

        /// <summary>
        /// Matches game data by the enum names as strings, sorted by required level.
        /// </summary>
        private IOrderedEnumerable<EmbassyRegionSkillBonusEffect> GetBonusEffects()
        {
            var bonusEffectList = Contexts.GameData.GetList<EmbassyRegionSkillBonusEffect>();
            return bonusEffectList.Where(item =>
                item.index == _bonusEffectIndex && item.region == _region.ToString() && item.skill == _skillType.ToString())
                .OrderBy(item => item.level);
        }

        /// <summary>
        /// Position of the highest entry whose required level is no more than the skill level, or
        /// -1 if none. For example, required levels 1, 5 and 10 at skill level 7 give 1.
        /// </summary>
        private int GetBonusEffectIndex()
        {
            var bonusEffects = GetBonusEffects();
            var bonusEffectIndex = -1;
            for (var i = 0; i < bonusEffects.Count(); ++i)
            {
                if (bonusEffects.ElementAt(i).level > _skillLevel)
                {
                    break;
                }
                bonusEffectIndex = i;
            }
            return bonusEffectIndex;
        }

        /// <summary>
        /// Converts the position to a 1-based level, where 0 means locked.
        /// </summary>
        private int GetBonusEffectLevel()
        {
            var bonusEffectIndex = GetBonusEffectIndex();
            if (bonusEffectIndex < 0)
            {
                return 0;
            }
            return bonusEffectIndex + 1;
        }

        /// <summary>
        /// Returns null for levels outside 1 to the entry count.
        /// </summary>
        private EmbassyRegionSkillBonusEffect GetBonusEffect(int level)
        {
            var validIndex = level - 1;
            var bonusEffects = GetBonusEffects();
            if (validIndex < 0 || validIndex >= bonusEffects.Count())
            {
                return null;
            }
            return GetBonusEffects().ElementAt(validIndex);
        }

        private void UpdateBonusEffectRow()
        {
            UpdateBonusEffectText();
            UpdateNextBonusEffectPanel();
            UpdateNextBonusEffectRequireLevelText();
        }

        private void UpdateBonusEffectText()
        {
            var bonusEffectLevel = GetBonusEffectLevel();
            var isBonusEffectEnabled = bonusEffectLevel > 0;
            // Level 1 always exists here, or bonusEffect below is null.
            bonusEffectLevel = isBonusEffectEnabled ? bonusEffectLevel : 1; // For disabled bonus effect, we show the first effect as a sample.
            var bonusEffect = GetBonusEffect(bonusEffectLevel);

            var bonusEffectTextString = Contexts.GameData.GameData.GetPE(bonusEffect.effectID).GetEffectTextFull(null);

            BonusEffectText.text = bonusEffectTextString;
            BonusEffectText.color = isBonusEffectEnabled ? ActiveColor : InactiveColor;
        }

        private void UpdateNextBonusEffectPanel()
        {
            var isBonusEffectEnabled = GetBonusEffectLevel() > 0;
            var nextBonusEffectLevel = GetNextBonusEffectLevel();
            if(isBonusEffectEnabled && IsValidBonusEffectLevel(nextBonusEffectLevel))
            {
                var pagePieceCount = Contexts.GetConstant<int>("EMBASSY_TOTAL_DEVELOPMENT_LEVEL_GAP_FOR_EXTRA_UNIT_MAX_LEVEL_BONUS");
                // For example, with a gap of 5, skill levels 4, 9 and 14 show the preview, one
                // step before the next multiple.
                var currentPiecePos = _skillLevel % pagePieceCount;
                if (currentPiecePos == pagePieceCount - 1) {
                    var nextBonusEffect = GetBonusEffect(nextBonusEffectLevel);
                    var nextBonusEffectTextString = Contexts.GameData.GameData.GetPE(nextBonusEffect.effectID).GetEffectTextValue();
                    NextBonusEffectPanel.SetActive(true);
                    NextBonusEffectText.text = nextBonusEffectTextString;
                }
                else {
                    NextBonusEffectPanel.SetActive(false);
                    NextBonusEffectText.text = string.Empty;
                }
            }
            else {
                NextBonusEffectPanel.SetActive(false);
                NextBonusEffectText.text = string.Empty;
            }
        }

        private void UpdateNextBonusEffectRequireLevelText()
        {
            var bonusEffectLevelTemp = GetBonusEffectLevel();
            var isBonusEffectEnabled = bonusEffectLevelTemp > 0;
            var bonusEffectLevel = bonusEffectLevelTemp > 0 ? bonusEffectLevelTemp : 1;
            var nextBonusEffectLevel = GetNextBonusEffectLevel();
            // While locked, the text shows the level needed to unlock the first effect.
            if (!isBonusEffectEnabled) {
                var bonusEffect = GetBonusEffect(bonusEffectLevel);
                NextBonusEffectRequireLevelText.text = Contexts.Meta.TextService.Get("PASSIVE_SKILL_ROW_UNLOCK_LEVEL_FORMAT", bonusEffect.level) ?? "";
            }
            else {
                NextBonusEffectRequireLevelText.text = string.Empty;
            }
        }

        private int GetNextBonusEffectLevel()
        {
            var bonusEffectLevel = GetBonusEffectLevel();
            // Gives 2 while locked, which is only read together with an unlocked check.
            return (bonusEffectLevel <= 0) ? 2 : bonusEffectLevel + 1;
        }

        private bool IsValidBonusEffectLevel(int level)
        {
            return GetBonusEffect(level) != null;
        }
    }
}
