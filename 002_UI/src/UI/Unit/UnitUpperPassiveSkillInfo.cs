/*
 * Shows one unit's upper passive skill: its current and next-level descriptions, the unlock
 * requirement, the grade requirement, the cost and the unlock or level-up buttons. Init stores the
 * unit's entity id, and every updater then reads fresh state from Contexts.World and the game data
 * tables on each call; none of it is cached. A button click checks its requirements locally, plays
 * a sound and passes a callback to RequestLevelUp. That callback raises an event whose handler
 * plays an animator trigger and reruns every updater. Skill level 0 means locked, and the level
 * table row for level + 1 supplies the next cost and the required rarity.
 */
using System;
using System.Linq;
using FF;
using FF.GameLog.LogData;
using FF.Res;
using FF.Types.Valu;
using GameData.JsonObject;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.Unit
{
    public partial class UnitUpperPassiveSkillInfo : T2MenuUI
    {
        public Text TitleText;
        public UnitUpperPassiveSkillInfoComponent.SkillDescPanel SkillDescPanel;
        public GameObject NextSkillDescPointerPanel;
        public UnitUpperPassiveSkillInfoComponent.SkillDescPanel NextSkillDescPanel;
        public GameObject UnlockLevelTextPanel;
        public Text UnlockLevelText;
        public Color UnlockLevelTextColor;
        public Color NotEnoughUnlockLevelTextColor;
        public ButtonComponents.DarkableButton UnlockButton;
        public ButtonComponents.DarkableButton LevelUpButton;
        public GameObject MaxLevelTextPanel;
        /// <summary>
        /// Entity id used in every Contexts.World.GetEntityWithId lookup; it is set only by Init.
        /// </summary>
        private int _unitEid;
        public Animator UpperPassiveSkillLevelUpEffectAnimator;
        public Animator UpperPassiveSkillUnlockedEffectAnimator;
        public CostBoard CostBoard;
        public Text RequireGradeText;

        public event EventHandler<UpperPassiveSkillUnlockedEventArgs> UpperPassiveSkillUnlockedEvent;

        public event EventHandler<UpperPassiveSkillLevelUpEventArgs> UpperPassiveSkillLevelUpEvent;

        public void Init(int unitEid)
        {
            _unitEid = unitEid;

            // Clearing the event first drops handlers left by an earlier Init, so reusing the
            // panel does not make each effect and refresh run more than once.
            UpperPassiveSkillUnlockedEvent = null;
            UpperPassiveSkillUnlockedEvent += OnUpperPassiveSkillUnlockedEvent;
            
            UpperPassiveSkillLevelUpEvent = null;
            UpperPassiveSkillLevelUpEvent += OnUpperPassiveSkillLevelUpEvent;

            UpdateAllComponent();
        }

        void UpdateAllComponent()
        {
            UpdateSkillPanel();
            UpdateNextSkillDescPointerPanel();
            UpdateNextSkillPanel();
            UpdateUnlockLevelTextPanel();
            UpdateUnlockLevelText();
            UpdateUnlockButton();
            UpdateLevelUpButton();
            UpdateMaxLevelTextPanel();
            UpdateCostPanel();
            UpdateCostText();
            UpdateTitleText();
            UpdateRequireGradeText();
        }

        /// <summary>
        /// Hidden when the next level row needs no rarity or has no row (GetReqUnitRarity returns
        /// 0). When the unit already meets the rarity, the text stays active but is emptied.
        /// </summary>
        void UpdateRequireGradeText()
        {
            int reqUnitRarity = GetReqUnitRarity();
            if (reqUnitRarity <= 0)
            {
                RequireGradeText.gameObject.SetActive(false);
                return;
            }

            WorldEntity worldEntityWithId = Contexts.World.GetEntityWithId(_unitEid);

            RequireGradeText.gameObject.SetActive(true);
            string textID = GameEnums.GradeConvert.ToTextID(GameEnums.GradeConvert.UnitRarityToName(reqUnitRarity));

            if (worldEntityWithId.worldGDUnit.GDUnit.rarity_s >= reqUnitRarity)
            {
                RequireGradeText.color = UnlockLevelTextColor;
                RequireGradeText.text = string.Empty;
            }
            else
            {
                RequireGradeText.color = NotEnoughUnlockLevelTextColor;
                RequireGradeText.text = Contexts.Meta.TextService.Get(
                    "POPUP_UPPERSKILL_LEVELUP_NEED_GRADE",
                    Contexts.Meta.TextService.Get(textID));
            }
        }

        void UpdateTitleText()
        {
            GameData.JsonObject.Unit dUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            // The title always comes from the level 1 row of the unit's skill, whatever the
            // current level.
            UpperPassiveSkill_V3
                upperPassiveSkill_v3 =
                    Contexts.GameData.GetUpperPassiveSkillV3(dUnit.upperPassiveSkillID_s, 1);
            UnitPassiveSkillConcept unitPassiveSkillConcept =
                Contexts.GameData.Get<UnitPassiveSkillConcept>(upperPassiveSkill_v3.conceptID);

            TitleText.text = Contexts.Meta.TextService.Get(unitPassiveSkillConcept.NameTextID);
        }

        void UpdateSkillPanel()
        {
            GameData.JsonObject.Unit dUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            var skillLevel = GetSkillLevel();
            // A locked skill (level 0) previews its level 1 description.
            SkillDescPanel.Init(dUnit.id_s, skillLevel > 0 ? skillLevel : 1);
        }

        void UpdateNextSkillDescPointerPanel()
        {
            // Shown under the same condition that shows NextSkillDescPanel: unlocked and below the
            // max level.
            NextSkillDescPointerPanel.SetActive(GetSkillLevel() > 0 && !IsMaxLevel());
        }

        void UpdateNextSkillPanel()
        {
            var skillLevel = GetSkillLevel();
            if (skillLevel <= 0 || IsMaxLevel())
            {
                NextSkillDescPanel.gameObject.SetActive(false);
                return;
            }

            GameData.JsonObject.Unit dUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            // For example, at level 2 the next panel describes level 3.
            int nextSkillLevel = skillLevel + 1;
            
            NextSkillDescPanel.gameObject.SetActive(true);
            NextSkillDescPanel.Init(dUnit.id_s, nextSkillLevel);
        }

        void UpdateUnlockLevelTextPanel()
        {
            UnlockLevelTextPanel.SetActive(GetSkillLevel() <= 0);
        }

        void UpdateUnlockLevelText()
        {
            UnlockLevelText.text = Contexts.Meta.TextService.Get(
                "PASSIVE_SKILL_ROW_UNLOCK_LEVEL_FORMAT",
                Contexts.GetConstant<int>("UNIT_UPPER_PSV_SK_UNLOCK_LV"));

            var worldEntityWithId = Contexts.World.GetEntityWithId(_unitEid);
            // Uses the same follow-level constant as IsUnlockable, so the text colour matches
            // whether the unlock button is available.
            UnlockLevelText.color = (worldEntityWithId.worldUnitFollowLevel.Value >=
                                     Contexts.GetConstant<int>("UNIT_UPPER_PSV_SK_UNLOCK_LV"))
                ? UnlockLevelTextColor
                : NotEnoughUnlockLevelTextColor;
        }

        void UpdateUnlockButton()
        {
            var skillLevel = GetSkillLevel();
            if (skillLevel > 0)
            {
                UnlockButton.gameObject.SetActive(false);
                return;
            }

            UnlockButton.gameObject.SetActive(true);
            // The button stays visible but is dimmed when the unit cannot unlock it. Clicking it
            // still reaches OnClickUnlockButton, which then shows a toast.
            UnlockButton.SetButtonState(
                IsUnlockable()
                    ? global::ButtonComponents.DarkableButtonComponents.ButtonState.AVAILABLE
                    : global::ButtonComponents.DarkableButtonComponents.ButtonState.UNAVAILABLE);
        }

        void UpdateLevelUpButton()
        {
            WorldEntity worldEntityWithId = Contexts.World.GetEntityWithId(_unitEid);
            var unitRarity = GetReqUnitRarity();
            if (!IsMaxLevel() && GetSkillLevel() > 0)
            {
                LevelUpButton.gameObject.SetActive(true);
                // Combines the two checks that OnClickLevelUpButton makes before sending a
                // request: enough items and enough unit rarity.
                LevelUpButton.SetButtonState((Contexts.World.HasConsumable(GetReqLevelUpCost()) &&
                                              worldEntityWithId.worldGDUnit.GDUnit.rarity_s >= unitRarity)
                    ? global::ButtonComponents.DarkableButtonComponents.ButtonState.AVAILABLE
                    : global::ButtonComponents.DarkableButtonComponents.ButtonState.UNAVAILABLE);
            }
            else
            {
                LevelUpButton.gameObject.SetActive(false);
            }
        }

        void UpdateMaxLevelTextPanel()
        {
            MaxLevelTextPanel.SetActive(IsMaxLevel());
        }

        void UpdateCostPanel()
        {
            CostBoard.gameObject.SetActive(!IsMaxLevel() && GetSkillLevel() > 0);
        }

        /// <summary>
        /// Reads the level table row keyed by the next level. A costAmt of zero or less becomes a
        /// zero-amount item cost. The updaters call this only below the max level.
        /// </summary>
        ValuObj GetReqLevelUpCost()
        {
            var unitUpperPassiveSkillLevel =
                Contexts.GameData.Get<UnitUpperPassiveSkillLevel>(GetSkillLevel() + 1);

            var itemID = Contexts.GetConstant<string>("UNIT_UPPER_PSV_SK_ITEM_ID");
            if (unitUpperPassiveSkillLevel.costAmt > 0)
            {
                return ValuObj.CreateValuITM(itemID, unitUpperPassiveSkillLevel.costAmt);
            }

            return ValuObj.CreateValuITM(itemID, 0);
        }

        int GetReqUnitRarity()
        {
            var unitUpperPassiveSkillLevel =
                Contexts.GameData.Get<UnitUpperPassiveSkillLevel>(GetSkillLevel() + 1);
            // A missing row for the next level yields 0, which the callers treat as no rarity
            // requirement.
            return unitUpperPassiveSkillLevel?.unitRarity ?? 0;
        }

        void UpdateCostText()
        {
            // At the max level the board keeps its old value, but UpdateCostPanel hides it in that
            // case.
            if (IsMaxLevel())
            {
                return;
            }

            CostBoard.SetCostValu(GetReqLevelUpCost(), false);
        }

        /// <summary>
        /// Unlocking is the step from level 0 to 1 and goes through the same RequestLevelUp call as
        /// a level-up.
        /// </summary>
        public void OnClickUnlockButton()
        {
            if (IsUnlockable())
            {
                Controllers.AudioController.PlaySFX("UI_UNIT_POTENTIAL_001");
                RequestLevelUp(() =>
                {
                    GameData.JsonObject.Unit dUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
                    UpperPassiveSkill_V3
                        upperPassiveSkill_v3 = Contexts.GameData.GetUpperPassiveSkillV3(
                            dUnit.upperPassiveSkillID_s, GetSkillLevel());
                    UpperPassiveSkillUnlockedEvent.Invoke(this,
                        new UpperPassiveSkillUnlockedEventArgs {UpperPassiveSkill = upperPassiveSkill_v3});
                });
            }
            else
            {
                UIOpener.OpenToastMessage("TOASTMSG_SKILL_CAN_NOT_OPEN");
            }
        }

        /// <summary>
        /// Both handlers rerun every updater, because a level change affects every panel, button
        /// and text.
        /// </summary>
        protected void OnUpperPassiveSkillUnlockedEvent(object sender, UpperPassiveSkillUnlockedEventArgs args)
        {
            UpperPassiveSkillUnlockedEffectAnimator.SetTrigger("Play");
            UpdateAllComponent();
        }

        protected void OnUpperPassiveSkillLevelUpEvent(object sender, UpperPassiveSkillLevelUpEventArgs args)
        {
            UpperPassiveSkillLevelUpEffectAnimator.SetTrigger("Play");
            UpdateAllComponent();
        }


        public void OnClickLevelUpButton()
        {
            var needLevelUpCost = GetReqLevelUpCost();
            // The item cost is checked before the rarity. Each failure shows its own toast and
            // returns before any sound plays or any request is sent.
            if (!Contexts.World.HasConsumable(needLevelUpCost))
            {
                UIOpener.OpenValuNotEnoughToastMessage(needLevelUpCost);
                return;
            }

            WorldEntity unitE = Contexts.World.GetEntityWithId(_unitEid);
            var requireUnitRarity = GetReqUnitRarity();
            if (unitE.worldGDUnit.GDUnit.rarity_s < requireUnitRarity)
            {
                UIOpener.OpenToastMessage("TOASTMSG_UPPERSKILL_CAN_NOT_UPGRADE");
                return;
            }

            Controllers.AudioController.PlaySFX("UI_UNIT_POTENTIAL_001");
            RequestLevelUp(() =>
            {
                GameData.JsonObject.Unit dUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
                UpperPassiveSkill_V3
                    upperPassiveSkill_v3 = Contexts.GameData.GetUpperPassiveSkillV3(dUnit.upperPassiveSkillID_s,
                        GetSkillLevel());
                UpperPassiveSkillLevelUpEvent.Invoke(this,
                    new UpperPassiveSkillLevelUpEventArgs {UpperPassiveSkill = upperPassiveSkill_v3});
            });
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        /// <summary>
        /// The cap depends on the unit's rarity and not on the table's highest level. For example,
        /// if the rows for levels 4 and 5 need a higher rarity than the unit has, the max is 3, and
        /// raising the unit's rarity raises the cap.
        /// </summary>
        bool IsMaxLevel()
        {
            WorldEntity unitE = Contexts.World.GetEntityWithId(_unitEid);
            GameData.JsonObject.Unit gdUnit = unitE.worldGDUnit.GDUnit;

            // A unit with no upper passive skill id is never treated as at max level.
            if (string.IsNullOrEmpty(gdUnit.upperPassiveSkillID_s))
            {
                return false;
            }

            int maxLevel = Contexts.GameData.GetTable<UnitUpperPassiveSkillLevel>()
                .GetRows()
                .Where(gdUUPS => gdUUPS.unitRarity <= gdUnit.rarity_s)
                .Max(gdUUPS => gdUUPS.level);
            // An exact match is required, so a level above the rarity-based cap does not count as
            // max.
            return GetSkillLevel() == maxLevel;
        }

        bool IsUnlockable()
        {
            // Only the unit's follow level decides unlocking. Skill items and rarity are not
            // checked here.
            return Contexts.World.GetEntityWithId(_unitEid).worldUnitFollowLevel.Value >=
                   Contexts.GetConstant<int>("UNIT_UPPER_PSV_SK_UNLOCK_LV");
        }

        /// <summary>
        /// Read live from the world entity on every call. 0 means the skill is still locked.
        /// </summary>
        public int GetSkillLevel()
        {
            return Contexts.World.GetEntityWithId(_unitEid).worldUnitUpperPassiveSkillLevel.Value;
        }
    }
}
