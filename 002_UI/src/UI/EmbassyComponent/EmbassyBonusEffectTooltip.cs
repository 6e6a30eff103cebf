using UnityEngine;
using UnityEngine.Profiling;
using GameEnums;
using System;
using System.Linq;
using UI.Asset;

namespace UI.EmbassyComponent
{
    /// <summary>
    /// Tooltip for displaying the effect of Embassy skill.
    /// </summary>
    // VillageEmbassy/.../14LevelsEffectRow_1row@2/TooltipPivot
    public class EmbassyBonusEffectTooltip : PassiveSkillTooltip
    {
        private Region _region;
        private EmbassySkill _embassySkill;
        private int _worldEmbassySkillLevel;
        private int _index;

        /// <summary>
        /// Calculate the position of the tooltip then show
        /// </summary>
        /// <param name="vecInputPosition"></param>
        /// <param name="region"></param>
        public void ShowTooltip(Vector2 vecInputPosition, Region region, EmbassySkill embassySkill, int worldEmbassySkillLevel, int index)
        {
            var vecTooltipPosition = vecInputPosition;
            // The pivot is chosen from the screen quadrant of the touch so the tooltip opens
            // toward the screen's interior.
            var currentTooltipPivotType = GetTooltipPivotByScreenQuadrant(vecInputPosition);

            var vecPivotNormalized = GetTooltipPivot(currentTooltipPivotType);
            m_kTooltipTransform.pivot = vecPivotNormalized;

            m_kTooltipTransform.position = vecTooltipPosition;

            // Contents are filled before activation so the first visible frame already shows this
            // skill's data.
            Init(region, embassySkill, worldEmbassySkillLevel, index);
            gameObject.SetActive(true);
        }

        /// <summary>
        /// Initial the tooltip
        /// </summary>
        /// <param name="region"></param>
        public void Init(Region region, EmbassySkill embassySkill, int worldEmbassySkillLevel, int index)
        {
            _region = region;
            _embassySkill = embassySkill;
            _worldEmbassySkillLevel = worldEmbassySkillLevel;
            _index = index;

            UpdateSkillIconPanel();
            UpdateSkillNameText();
            UpdateSkillLevelText();
            UpdateSkillLevelDescText();
            UpdateNextSkillLevelDescPanel();
            UpdateNextSkillLevelText();
            UpdateNextSkillLevelDescText();
            UpdateLockedPanel();
        }

        /// <summary>
        /// Get an effect for a given skill level.
        /// Returns null if the value for the effect is unknown (e.g. it's not a valid skill level).
        /// </summary>
        /// <param name="level">1-based level.</param>
        /// <returns></returns>
        private GameData.JsonObject.EmbassyRegionSkillBonusEffect GetEffect(int level)
        {
            var effectIndex = level - 1;
            var effects = GetBonusEffects();

            // Levels outside 1..count give null; callers passing an unchecked level then
            // dereference it.
            if (0 <= effectIndex && effectIndex < effects.Count())
            {
                return GetBonusEffects().ElementAt(effectIndex);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Determine which effect does the given skill level apply to.
        /// </summary>
        /// <returns>0 = no applicable effect. 1-N = one of the N effects of the skill.</returns>
        private int GetEffectLevel()
        {
            var effectIndex = GetBonusEffectIndex();

            if (effectIndex < 0)
            {
                return 0;
            }
            else
            {
                return effectIndex + 1;
            }
        }

        /// <summary>
        /// Determines which effect does the given skill level apply to.
        /// </summary>
        /// <returns>-1 if effect of the skill has not started.</returns>
        private int GetBonusEffectIndex()
        {
            var bonusEffects = GetBonusEffects();
            int effectIndex = -1;
            for (var i = 0; i < bonusEffects.Count(); ++i)
            {
                // Effects are ascending by required level, so the scan stops at the first one
                // above the current skill level; the last passed is active.
                if (bonusEffects.ElementAt(i).level > _worldEmbassySkillLevel)
                {
                    break;
                }
                effectIndex = i;
            }

            return effectIndex;
        }

        private IOrderedEnumerable<GameData.JsonObject.EmbassyRegionSkillBonusEffect> GetBonusEffects()
        {
            // Effects are keyed by row index, region and skill names, so all three must match the
            // data's strings.
            return Contexts.GameData.GetList<GameData.JsonObject.EmbassyRegionSkillBonusEffect>()
                                .Where(item => item.index == _index && 
                                               item.region == _region.ToString() && 
                                               item.skill == _embassySkill.ToString())
                                .OrderBy(item => item.level);
        }

        /// <summary>
        /// Set up icon panel.
        /// </summary>
        private void UpdateSkillIconPanel()
        {
            // 取得圖示ID
            var iconID = GetBonusEffects().FirstOrDefault().IconID;

            // 刪除舊的圖示（如果有舊的）
            if (_icon != null)	// Note that unassigned fields are initialized to null.
            {
                Destroy(_icon);
                _icon = null;
            }

            // 生成新的圖示
            var prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefab(
                "ui_villageembassy",
                $"BonusEffectIcons/{iconID}");

            if (prefabAsset == null)
            {
                return;
            }

            _icon = prefabAsset.CreateInst(IconPanel.transform, false);
            _icon.transform.SetAsFirstSibling();
        }

        /// <summary>
        /// 取得下個階段的等級（最大啟用等級+1）
        /// </summary>
        /// <returns></returns>
        private int GetNextSkillLevel()
        {
            var effectLevel = GetEffectLevel();
            // With nothing active, level 1 is what the main description shows as locked, so "next"
            // starts at 2.
            if(effectLevel <= 0)    // 技能尚未啟用，而下個等等觸發的等級一定為1啟用
            {
                return 2;
            }
            else
            {
                return effectLevel + 1;
            }
        }

        /// <summary>
        /// Set up skill name.
        /// </summary>
        /// <seealso cref="Localization"/>
        private void UpdateSkillNameText()
        {
            var bonusEffects = GetBonusEffects();
            var level1Effect = bonusEffects.FirstOrDefault();

            NameText.text = Contexts.Meta.TextService.Get(level1Effect.NameTextID);
        }

        /// <summary>
        /// Check if the skill level is the last skill level.
        /// </summary>
        /// <returns></returns>
        private bool IsSkillLevelMax(int level)
        {
            var bonusEffects = GetBonusEffects();

            return bonusEffects.Count() == level;
        }

        /// <summary>
        /// Set up skill level.
        /// </summary>
        /// <seealso cref="Localization"/>
        private void UpdateSkillLevelText()
        {
            var level = GetEffectLevel();
            if (level > 0)
            {
                var levelStr = "<color=#" + ColorUtility.ToHtmlStringRGBA(ActiveColor) + ">" +
                                Contexts.Meta.TextService.Get("UNIT_DETAIL_INFO_PASSIVE_SKILL_LEVEL_FORMAT", level) + "</color>";

                if (IsSkillLevelMax(level))
                {
                    levelStr = levelStr + "\n" + Contexts.Meta.TextService.Get("PASSIVE_SKILL_MAX_LEVEL_FORMAT");
                }

                LevelText.text = levelStr;
            }
            else
            {
                // An inactive skill previews level 1 in the inactive color.
                LevelText.text = "<color=#" + ColorUtility.ToHtmlStringRGBA(InactiveColor) + ">" + 
                                 Contexts.Meta.TextService.Get("UNIT_DETAIL_INFO_PASSIVE_SKILL_LEVEL_FORMAT", 1) + "</color>";
            }
        }

        /// <summary>
        /// Set up skill description.
        /// </summary>
        /// <seealso cref="Localization"/>
        private void UpdateSkillLevelDescText()
        {
            var effectLevel = GetEffectLevel();
            var isSkillActivated = effectLevel > 0;
            // With no active effect the first effect is described instead, along with the level
            // that unlocks it.
            if (effectLevel == 0)
            {
                effectLevel = 1;
            }
            var effect = GetEffect(effectLevel);
            var desc = Contexts.GameData.GameData.GetPE(effect.effectID).GetEffectTextFull(null);

            var colorHex = isSkillActivated ? ColorUtility.ToHtmlStringRGBA(ActiveColor) : 
                                              ColorUtility.ToHtmlStringRGBA(InactiveColor);
            var descStr = "<color=#" + colorHex + ">" + desc + "</color>";
            if (!isSkillActivated)
            {
                descStr = descStr + "<color=#" + colorHex + ">" + 
                          Contexts.Meta.TextService.Get("PASSIVE_SKILL_ROW_UNLOCK_LEVEL_FORMAT", effect.level) + "</color>";
            }

            DescText.text = descStr;
        }

        /// <summary>
        /// Check if the skill level is a valid skill level.
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        private bool IsValidSkillLevel(int level)
        {
            return GetEffect(level) != null;
        }


        /// <summary>
        /// Set up the visibility of skill description panel for the next upgrade level.
        /// </summary>
        private void UpdateNextSkillLevelDescPanel()
        {
            // 下個等級
            var level = GetEffectLevel();
            // Mirrors GetNextSkillLevel so the panel is visible exactly when the next-level texts
            // are filled.
            var nextLevel = level > 0 ? level + 1 : 2;
            
            var isValidSkillLevel = IsValidSkillLevel(nextLevel);
            NextSkillLevelDescPanel.SetActive(isValidSkillLevel);
        }

        /// <summary>
        /// Set up the skill level for the next upgrade.
        /// </summary>
        private void UpdateNextSkillLevelText()
        {
            int nextLevel = GetNextSkillLevel();
            if (IsValidSkillLevel(nextLevel))
            {
                NextLevelText.text = Contexts.Meta.TextService.Get("UNIT_DETAIL_INFO_PASSIVE_SKILL_LEVEL_FORMAT", nextLevel) ?? string.Empty;
            }
        }

        /// <summary>
        /// Set up the description of skill level for the next upgrade.
        /// </summary>
        private void UpdateNextSkillLevelDescText()
        {
            int nextLevel = GetNextSkillLevel();
            if (IsValidSkillLevel(nextLevel))
            {
                var effect = GetEffect(nextLevel);
                var desc = (Contexts.GameData.GameData.GetPE(effect.effectID).GetEffectTextFull(null) +
                            Contexts.Meta.TextService.Get(
                                "PASSIVE_SKILL_ROW_UNLOCK_LEVEL_FORMAT", effect.level));

                NextLevelDescText.text = desc;
            }
        }

        /// <summary>
        /// Set up the visibility of locked panel.
        /// </summary>
        private void UpdateLockedPanel()
        {
            // Locked whenever no effect has been reached yet.
            LockedPanel.SetActive(GetEffectLevel() <= 0);
        }
    }
}
