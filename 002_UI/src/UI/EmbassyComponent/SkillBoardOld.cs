/*
 * Shows one region's embassy skill: its name, level-up button, next-level cost, max-level notice,
 * effect rows and bonus icons. SetSkill stores the region and skill, reads the current level from
 * the world entity and passes it to SetLevel. SetLevel stores it in _level and refreshes each of
 * those parts; OnLevelUpEvent re-reads the level the same way. The maximum level is the highest
 * level in the skill-level table, and effect values and bonus icons come from table rows whose
 * level is at most _level. SetSkill must run before SetLevel or the event handler, because every
 * refresh reads Region and Skill.
 */
using ButtonComponents;
using FF;
using GameData.JsonObject;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.EmbassyComponent.SkillBoardComponent;
using UnityEngine;
using UnityEngine.UI;
using DarkableButtonComponents = global::ButtonComponents.DarkableButtonComponents;
using Text = UnityEngine.UI.Text;

namespace UI.EmbassyComponent
{
    public class SkillBoardOld : MonoBehaviour
    {
        public GameEnums.Region Region { get; protected set; }
        public GameEnums.EmbassySkill Skill { get; protected set; }
        public Text SkillNameText = null;

        /// <summary>
        /// Current level shown. The refresh methods compare table levels against it, except the
        /// button's dark check, which reads the world entity.
        /// </summary>
        private int _level = 0;

        public event EventHandler LevelUpEvent;

        public ButtonComponents.DarkableButton LevelUpButton;

        public CostBoard CostBoard;

        public GameObject MaxLevelAlarmPanel;

        public List<EffectRow> EffectRows = null;

        public List<BonusEffectIconSlot> BonusEffectIconSlots = null;

        bool _isPendingResponse = false;

        /// <summary>
        /// Subscribing here and unsubscribing in OnDisable keeps the handler attached once per
        /// active period, so re-enabling does not add duplicate calls.
        /// </summary>
        private void OnEnable()
        {
            LevelUpEvent += OnLevelUpEvent;
        }

        private void OnDisable()
        {
            LevelUpEvent -= OnLevelUpEvent;
        }

        public void SetSkill(GameEnums.Region region, GameEnums.EmbassySkill skill)
        {
            Region = region;
            Skill = skill;

            UpdateNameText();

            WorldEntity embassySkillEntity = Contexts.World.GetEmbassySkillEntity(Region, Skill);

            SetLevel(embassySkillEntity.worldEmbassySkillLevel.Value);

            UpdateBonusEffectIconSlots();
        }

        public void SetLevel(int value)
        {
            // Assigned before the refreshes because each of them reads _level.
            _level = value;

            UpdateLevelUpButton();
            UpdateCostBoard();
            UpdateMaxLevelAlarmPanel();
            UpdateEffectRows();
            UpdateBonusEffectIconSlots();
        }

        void UpdateNameText()
        {
            // The text key is built from the enum name, e.g. ERS_ES1_NAME for ES1.
            SkillNameText.text = Contexts.Meta.TextService.Get(string.Format("ERS_{0}_NAME", Skill));
        }

        int GetMaxLevel()
        {
            // Sorting by level and taking the last gives the highest level in the table, e.g. rows
            // 1 to 10 give 10; an empty table gives 0, which makes every level count as max.
            var maxItemFromLevels = Contexts.Meta.GD.GetList<EmbassyRegionSkillLevel>().OrderBy(item => item.level).Select(item => item.level).LastOrDefault();

            return maxItemFromLevels;
        }

        void UpdateCostBoard()
        {
            var maxLevel = GetMaxLevel();

            // Cost is shown only when a next level exists: at level 2 of 5 the coin cost from the
            // level-3 row is shown, and at level 5 the board is hidden.
            if (_level < maxLevel)
            {
                var nextLevel = _level + 1;

                EmbassyRegionSkillLevel skillLevel = Contexts.GameData.Get<EmbassyRegionSkillLevel>(nextLevel);

                CostBoard.gameObject.SetActive(true);

                CostBoard.SetCostValu(FF.Types.Valu.ValuObj.CreateValuITM("regioncoin", skillLevel.coin, false), false);
            }
            else
            {
                CostBoard.gameObject.SetActive(false);
            }
        }

        void UpdateLevelUpButton()
        {
            WorldEntity regionEntity = Contexts.World.GetEmbassyRegionEntity(Region);
            WorldEntity embaessySkillEntity = Contexts.World.GetEmbassySkillEntity(Region, Skill);

            // The skill cannot pass its region's level: with region level 3 and skill level 3, the
            // next level 4 is greater, so the button goes dark but stays visible.
            int regionLevel = regionEntity.worldEmbassyRegionGrowth.Level;
            int nextSkillLevel = embaessySkillEntity.worldEmbassySkillLevel.Value + 1;

            if (nextSkillLevel > regionLevel)
            {
                LevelUpButton.SetButtonState(DarkableButtonComponents.ButtonState.Dark);
            }
            else
            {
                LevelUpButton.SetButtonState(DarkableButtonComponents.ButtonState.Normal);
            }

            int maxLevel = GetMaxLevel();

            // At the max level the button is hidden whatever its dark state.
            LevelUpButton.gameObject.SetActive(_level < maxLevel);
        }


        void UpdateMaxLevelAlarmPanel()
        {
            var maxLevel = GetMaxLevel();

            // Uses >= so a level above the table's highest still counts as max.
            bool isMaxLevel = _level >= maxLevel;

            MaxLevelAlarmPanel.SetActive(isMaxLevel);
        }

        void OnLevelUpEvent(object sender, EventArgs args)
        {
            WorldEntity embassySkillEntity = Contexts.World.GetEmbassySkillEntity(Region, Skill);

            SetLevel(embassySkillEntity.worldEmbassySkillLevel.Value);
        }

        void UpdateEffectRows()
        {
            var effects = Contexts.GameData.GetList<EmbassyRegionSkillEffect>(Region.ToString());

            for (int i = 0; i < EffectRows.Count; i++)
            {
                var r = EffectRows[i];
                // FindAll runs at once, so capturing the loop variable i is fine; row i shows only
                // this skill's entries with index i.
                var items = effects.FindAll((e) => { return (e.Skill == Skill && e.index == i); });

                if (items.Count == 0)
                {
                    r.gameObject.SetActive(false);
                }
                else
                {
                    r.gameObject.SetActive(true);

                    // The first entry supplies the row's label and format text even when no
                    // entry's level is reached yet.
                    EmbassyRegionSkillEffect cachedItem = items[0];

                    // Both picks depend on list order, since the last entry at or below the level
                    // wins. With entries at levels 1 and 3 and _level 2, item is level 1 and
                    // nextItem is level 3; at _level 0 item is null and its value counts as 0.
                    EmbassyRegionSkillEffect item = items.LastOrDefault((item2) => item2.level <= _level);

                    EmbassyRegionSkillEffect nextItem = items.LastOrDefault((item2) => item2.level <= _level + 1);

                    PassiveEffect cachedEffect = Contexts.GameData.GameData.GetPE(cachedItem.effectID);

                    PassiveEffect itemEffect = item == null ? null : (Contexts.GameData.GameData.GetPE(item.effectID));

                    PassiveEffect nextItemEffect = nextItem == null ? null : (Contexts.GameData.GameData.GetPE(nextItem.effectID));

                    string formattedText = cachedEffect.GetFormatTextForMajorKey();

                    double itemValue = itemEffect == null ? 0 : itemEffect.GetEffectMajorValue();
                    double nextItemValue = nextItemEffect == null ? 0 : nextItemEffect.GetEffectMajorValue();

                    //Item1. DisplayText
                    r.NameText.text = cachedEffect.GetEffectTextHead();

                    //Item2. Current Effect Value Text
                    r.ValueText.text = PassiveEffect.GetValueSignFormatted(formattedText, itemValue);

                    //Item3. Plus Value Text
                    double plusValue = nextItemValue - itemValue;

                    // The gain is shown only when the next level raises the value: values 5 then
                    // 10 show 5, and equal values hide the panel.
                    if (plusValue > 0)
                    {
                        r.PlusTextPanel.SetActive(true);
                        r.NextValueText.gameObject.SetActive(true);
                        r.NextValueText.text = string.Format(formattedText, plusValue);
                    }
                    else
                    {
                        r.PlusTextPanel.SetActive(false);
                        r.NextValueText.gameObject.SetActive(false);
                    }
                }
            }
        }

        public void UpdateBonusEffectIconSlots()
        {
            // The query is deferred, so each foreach below re-runs the filter and grouping; slots
            // are addressed by the entry index.
            var items = Contexts.GameData.GetList<EmbassyRegionSkillBonusEffect>().Where(item => item.region == Region.ToString() && item.skill == Skill.ToString()).GroupBy(item => item.index);

            // All slots are hidden first so slots without a matching group stay hidden.
            foreach (var slot in BonusEffectIconSlots)
            {
                slot.gameObject.SetActive(false);
            }

            foreach (var group in items)
            {
                var d = group.FirstOrDefault();

                // Indices beyond the slot list are skipped rather than indexed.
                if (d.index < BonusEffectIconSlots.Count)
                {
                    var slot = BonusEffectIconSlots[d.index];

                    slot.gameObject.SetActive(true);

                    slot.SetIcon(d.IconID);
                }
            }

            foreach (var group in items)
            {
                var d = group.FirstOrDefault();

                if (d.index < BonusEffectIconSlots.Count)
                {
                    // A slot is Normal once any entry in its group has a level at or below _level,
                    // otherwise Dark; entries at levels 3 and 6 with _level 2 give Dark.
                    var item = group.Where(item2 => item2.level <= _level).LastOrDefault((item2) => item2.level <= _level);

                    var slot = BonusEffectIconSlots[d.index];

                    slot.SetButtonState(item == null ? DarkableButtonComponents.ButtonState.Dark : DarkableButtonComponents.ButtonState.Normal);
                }
            }
        }

        public void OnClickBonusEffectIconSlot(int index)
        {
        }
    }
}
