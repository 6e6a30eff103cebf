/*
 * Drives one embassy skill row for a region: name, icon, level, cost, effect rows, a level-up
 * button, a badge and an Animator state. After Initiailize, SetRegionLevel and SetLevel redraw
 * everything that depends on each value, and the level-up event, reset event, total-level event
 * and inventory-count callback redraw the parts they affect. A skill can level up only when the
 * region meets the minimum unlock level, the total of all skill levels in the region stays within
 * the region level, the skill is below max level, and enough "regioncoin" is held for the next
 * level's cost. Level, cost and max-level data come from the EmbassyRegionSkillLevel table, keyed
 * by level.
 */
using GameData.JsonObject;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.ButtonComponents;
using ButtonComponents.DarkableButtonComponents;
using UI.Badge;
using UI.Asset;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using GameData;
using GameEnums;
using Region = GameEnums.Region;

namespace UI.EmbassyComponent
{
    public class SkillRow : MonoBehaviour 
        , IWorldInvenAnyItemCountListener
    {
        /// <summary>
        /// Raised elsewhere. While the row is enabled it plays the level-up animation and reloads
        /// the level from the world entity.
        /// </summary>
        public event EventHandler LevelUpEvent;

        /// <summary>
        /// Mirrors the Animator trigger last set, so SetState can skip a repeat.
        /// </summary>
        private SkillRowState _state;
        public Region Region { get; protected set; }
        public EmbassySkill Skill { get; protected set; }

        public Text SkillNameText;
        public Text LevelText;

        public GameObject CostBoard;
        public Color NormalCostTextColor;
        public Color NotEnoughCostTextColor;
        public Text CostText;
        public BadgeDot LevelUpBadge;

        public GameObject MaxLevelAlarmPanel;

        public GameObject SkillIconSlot;
        private ObjectFromSPA _skillIcon;

        private int _level;
        private int _regionLevel;

        public DarkableButton LevelUpButton;
        public List<EffectRow> EffectRows;
        public BonusEffectRow BonusEffectRow;
        public Animator Animator;

        /// <summary>
        /// The smallest unlockRegLv in the skill level table. A region below it shows the row as
        /// Locked.
        /// </summary>
        private int _minRegionSkillUnlockLevel = -1;

        private bool _isPendingResponse;
        private bool _isInitialized;

        #region Unity Events

        private void OnEnable()
        {
            // Subscriptions are paired with OnDisable, so a disabled row neither reacts to
            // level-ups nor follows inventory changes.
            LevelUpEvent += OnSkillLevelUpEvent;
            Contexts.World.worldListenerUIEntity.AddWorldInvenAnyItemCountListener(this);

            if (_isInitialized)
            {
                // A level-up animation cut short by disabling is not resumed. The row goes
                // straight to Idle. Otherwise the lock state is forced so its trigger is set again
                // even though _state is unchanged.
                if (_state == SkillRowState.PlayingLevelUpAnimation)
                    SetState(SkillRowState.Idle);
                else
                    SetState(_regionLevel < _minRegionSkillUnlockLevel ? SkillRowState.Locked : SkillRowState.Idle, bForce: true);
            }
        }

        private void OnDisable()
        {
            LevelUpEvent -= OnSkillLevelUpEvent;
            Contexts.World.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener(this);
        }

        private void OnDestroy()
        {
            // Returns the pooled skill icon, and clearing the event drops any handlers still
            // attached.
            if(_skillIcon != null)
                SPAPool.Return(ref _skillIcon);

            LevelUpEvent = null;
        }

        #endregion

        #region State

        /// <summary>
        /// Without bForce, asking for the current state does nothing.
        /// </summary>
        private void SetState(SkillRowState state, bool bForce = false)
        {
            if (_state == state && !bForce)
                return;

            _state = state;
            // All three triggers are cleared first so that a trigger not yet consumed cannot fire
            // after the new one.
            Animator.ResetTrigger("Idle");
            Animator.ResetTrigger("PlayLevelUpAnimation");
            Animator.ResetTrigger("Lock");

            switch (_state)
            {
                case SkillRowState.Idle:
                    Animator.SetTrigger("Idle");
                    break;

                case SkillRowState.PlayingLevelUpAnimation:
                    Animator.SetTrigger("PlayLevelUpAnimation");
                    break;

                case SkillRowState.Locked:
                    Animator.SetTrigger("Lock");
                    break;
            }
        }

        #endregion

        #region Level
        public void Initiailize(Region region, EmbassySkill skill)
        {
            _isInitialized = true;
            _isPendingResponse = false;

            // The table is sorted by unlockRegLv so the first row holds the lowest unlock region
            // level.
            var unlockRegLv = Contexts.GameData.GetList<EmbassyRegionSkillLevel>().OrderBy(item => item.unlockRegLv).FirstOrDefault();
            _minRegionSkillUnlockLevel = unlockRegLv.unlockRegLv;

            Region = region;
            Skill = skill;

            UpdateNameText();
            UpdateSkillIcon();

            var regionEntity = Contexts.World.GetEmbassyRegionEntity(Region);
            // The region level is set before the skill level. SetRegionLevel refreshes the button
            // with the old _level, and SetLevel then redraws with the real one.
            SetRegionLevel(regionEntity.worldEmbassyRegionGrowth.Level);

            var entity = Contexts.World.GetEmbassySkillEntity(Region, Skill);
            SetLevel(entity.worldEmbassySkillLevel.Value);
        }

        private void UpdateBonusEffectRow()
        {
            var entity = Contexts.World.GetEmbassySkillEntity(Region, Skill);
            BonusEffectRow.Initialize(Region, Skill, entity.worldEmbassySkillLevel.Value, 0);
        }

        public void SetRegionLevel(int value)
        {
            _regionLevel = value;
            // Forced so the Animator gets the lock or idle trigger again on every region level
            // change.
            SetState(_regionLevel < _minRegionSkillUnlockLevel ? SkillRowState.Locked : SkillRowState.Idle, bForce: true);
            UpdateLevelUpButton();
            UpdateLevelUpBadge();
        }

        /// <summary>
        /// A level change touches effects, text, cost board, button, cost text, max-level panel,
        /// badge and bonus row, because each depends on _level.
        /// </summary>
        public void SetLevel(int value)
        {
            _level = value;

            UpdateEffectRows();
            UpdateLevelText();
            UpdateCostBoard();
            UpdateLevelUpButton();
            UpdateCostText();
            UpdateMaxLevelAlarmPanel();
            UpdateLevelUpBadge();

            UpdateBonusEffectRow();
        }

        private void UpdateSkillIcon()
        {
            // The previous icon goes back to the pool before the icon named after the current
            // Skill is fetched.
            if(_skillIcon != null)
                SPAPool.Return(ref _skillIcon);

            _skillIcon = SPAPool.GetUI(
                "ui_villageembassy",
                string.Format("SkillIcons/{0}", Skill),
                SkillIconSlot.transform);

            if (_skillIcon != null)
                _skillIcon.gameObject.SetActive(true);
        }

        #endregion

        #region Badge
        /// <summary>
        /// Checks the unlock level, the point budget, the max level and the coin cost, in that
        /// order. Example: region level 5 with skill levels totalling 5 gives 6 &gt; 5, so it is
        /// not ready.
        /// </summary>
        private bool IsReadyToLevelUp()
        {
            if (_regionLevel < _minRegionSkillUnlockLevel)
                return false;

            var totalSkillLevel = GetTotalSkillLevel(Region);
            if (totalSkillLevel + 1 > _regionLevel)
                return false;

            var maxLevel = GetMaxLevel();
            if (_level >= maxLevel)
                return false;

            var nextLevel = _level + 1;
            // The cost row is looked up by the level being bought, not by the current level.
            var data = Contexts.GameData.Get<EmbassyRegionSkillLevel>(nextLevel);

            if (!Contexts.World.HasConsumable(FF.Types.Valu.ValuObj.CreateValuITM("regioncoin", data.coin)))
                return false;

            return true;
        }

        private void UpdateLevelUpBadge()
        {
            LevelUpBadge.SetManualOn(IsReadyToLevelUp());
        }
        #endregion

        #region CostText
        private void UpdateCostText()
        {
            // At max level there is no next row, so the cost text is blanked.
            if (_level >= GetMaxLevel())
            {
                CostText.text = string.Empty;
                return;
            }

            var nextLevel = _level + 1;
            var data = Contexts.GameData.Get<EmbassyRegionSkillLevel>(nextLevel);

            CostText.text = string.Format("{0}", data.coin);

            UpdateCostTextColor();
        }

        private void UpdateCostTextColor()
        {
            if (_level >= GetMaxLevel())
                return;

            var nextLevel = _level + 1;
            var data = Contexts.GameData.Get<EmbassyRegionSkillLevel>(nextLevel);

            // Compares the held "regioncoin" count with the next level's coin cost. A cost above
            // the held count uses NotEnoughCostTextColor.
            int haveValue = Contexts.World.GetInvenItemCount("regioncoin");

            CostText.color = data.coin > haveValue
                ? NotEnoughCostTextColor
                : NormalCostTextColor;
        }
        #endregion

        #region MaxLevelAlarmPanel
        private void UpdateMaxLevelAlarmPanel()
        {
            var maxLevel = GetMaxLevel();
            MaxLevelAlarmPanel.SetActive(_level >= maxLevel);
        }
        #endregion

        #region LevelText
        private void UpdateLevelText()
        {
            LevelText.text = Contexts.Meta.TextService.Get("LEVEL", _level);
        }
        #endregion

        #region NameText
        private void UpdateNameText()
        {
            SkillNameText.text = Contexts.Meta.TextService.Get(string.Format("ERS_{0}_NAME", Skill));
        }
        #endregion

        #region MaxLevel
        /// <summary>
        /// The highest level in the table, or 0 when it has no rows.
        /// </summary>
        private int GetMaxLevel()
        {
            return Contexts.Meta.GD.GetList<EmbassyRegionSkillLevel>()
                .OrderBy(item => item.level)
                .Select(item => item.level)
                .LastOrDefault();
        }
        #endregion

        #region CostBoard
        private void UpdateCostBoard()
        {
            CostBoard.SetActive(_level < GetMaxLevel());
        }

        #endregion

        #region LevelUpButton

        private void UpdateLevelUpButton()
        {
            var totalSkillLevel = GetTotalSkillLevel(Region);
            // The button stays visible but darkened when the row can't level up. It hides only
            // once max level is reached.
            if (totalSkillLevel + 1 > _regionLevel || !IsReadyToLevelUp())
                LevelUpButton.SetButtonState(ButtonState.Dark, false);
            else
                LevelUpButton.SetButtonState(ButtonState.Normal, false);

            var maxLevel = GetMaxLevel();
            LevelUpButton.gameObject.SetActive(_level < maxLevel);
        }

        /// <summary>
        /// Adds the levels of every EmbassySkill value in the region. This total is capped by the
        /// region level.
        /// </summary>
        private int GetTotalSkillLevel(Region region)
        {
            int result = 0;
            foreach (EmbassySkill skill in Enum.GetValues(typeof(EmbassySkill)))
            {
                var entity = Contexts.World.GetEmbassySkillEntity(region, skill);
                result += entity.worldEmbassySkillLevel.Value;
            }

            return result;
        }
        #endregion

        #region OnSkillLevelUp

        private void OnSkillLevelUpEvent(object sender, EventArgs args)
        {
            // The animation trigger goes first, and SetLevel then redraws with the new level.
            SetState(SkillRowState.PlayingLevelUpAnimation);
            var entity = Contexts.World.GetEmbassySkillEntity(Region, Skill);
            SetLevel(entity.worldEmbassySkillLevel.Value);
        }

        public void OnSkillLevelResetedEvent(object sender, EventArgs args)
        {
            var entity = Contexts.World.GetEmbassySkillEntity(Region, Skill);
            SetLevel(entity.worldEmbassySkillLevel.Value);
        }

        public void OnTotalSkillLevelChangedEvent(object sender, EventArgs args)
        {
            UpdateLevelUpButton();
        }

        /// <summary>
        /// Returns the row to Idle when the level-up animation ends.
        /// </summary>
        public void OnPlayingLevelUpAnimationFinished()
        {
            SetState(SkillRowState.Idle);
        }
        #endregion

        #region EffectRow

        private void UpdateEffectRows()
        {
            List<EmbassyRegionSkillEffect> _effects = Contexts.GameData.GetList<EmbassyRegionSkillEffect>(Region.ToString());
            for (int i = 0; i < EffectRows.Count; ++i)
            {
                EffectRow row = EffectRows[i];
                // Each EffectRow index shows this skill's entries with the same index. A row with
                // no entries is hidden.
                List<EmbassyRegionSkillEffect> skillEffectList = _effects.FindAll(e => e.Skill == Skill && e.index == i);
                if (skillEffectList.Count == 0)
                {
                    row.gameObject.SetActive(false);
                    continue;
                }

                row.gameObject.SetActive(true);

                EmbassyRegionSkillEffect defaultData = skillEffectList[0];
                // With entries in ascending level order, current is the last tier at or below
                // _level, and increment the last tier at or below _level + 1. Entries at levels 1,
                // 3, 5 and _level 4 give current = 3 and increment = 5. With _level 3 both are 3.
                EmbassyRegionSkillEffect currentData = skillEffectList.LastOrDefault(item => item.level <= _level);
                EmbassyRegionSkillEffect incrementData = skillEffectList.LastOrDefault(item => item.level <= _level + 1);

                PassiveEffect defaultPE = Contexts.GameData.GameData.GetPE(defaultData.effectID);
                PassiveEffect currentPE = currentData is null ? null : Contexts.GameData.GameData.GetPE(currentData.effectID);
                PassiveEffect incrementPE = incrementData is null ? null : Contexts.GameData.GameData.GetPE(incrementData.effectID);

                var majorEffectValueFormat = defaultPE.GetFormatTextForMajorKey();
                // Below the first tier there is no current entry, so the value shown is 0.
                double currentValue = currentPE?.GetEffectMajorValue() ?? 0;
                var incrementValue = incrementPE?.GetEffectMajorValue() ?? 0;

                row.NameText.text = defaultPE.GetEffectTextHead();
                row.ValueText.text = PassiveEffect.GetValueSignFormatted(majorEffectValueFormat, currentValue);

                // The next value and plus sign appear only when the next level raises the major
                // value.
                if (incrementValue - currentValue > 0)
                {
                    row.PlusTextPanel.SetActive(true);
                    row.NextValueText.gameObject.SetActive(true);
                    row.NextValueText.text = string.Format(majorEffectValueFormat, incrementValue);
                }
                else
                {
                    row.PlusTextPanel.SetActive(false);
                    row.NextValueText.gameObject.SetActive(false);
                }
            }
        }
        #endregion

        public void OnClickLocker()
        {
            FF.UIOpener.OpenToastMessage(Contexts.Meta.TextService.Get("TOASTMSG_NOT_ENOUGH_REGION_LEVEL"));
        }

        /// <summary>
        /// Any inventory count change can alter the regioncoin held, so the cost colour, button and
        /// badge are recomputed.
        /// </summary>
        public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
        {
            UpdateCostTextColor();
            UpdateLevelUpButton();
            UpdateLevelUpBadge();
        }

        public void OnClickMaxLevelButton()
        {
            FF.UIOpener.OpenToastMessage(Contexts.Meta.TextService.Get("EMBASSY_REGION_SKILL_LEVELMAX"));
        }
    }
}
