/*
 * Fills a skill tooltip for one world unit entity. Init stores the entity id and then runs each
 * Update method. Each of those looks the entity up again and reads its follow level. The skill
 * record found from the unit id and that level supplies skillLv_s, which drives the rest: a level
 * of zero or below is shown as level 1, and the next level is one above it (2 in that case). The
 * next-level panel appears only while the current level is below the group's highest and a record
 * for the next level exists.
 */
using GameEnums;
using GameData.JsonObject;
using FF;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Utilities;
using CodeStage.AntiCheat.ObscuredTypes;
using Text = UnityEngine.UI.Text;

namespace UI.Unit
{
    public class SkillTooltip : UITooltip
    {
        public GameObject IconPanel;
        /// <summary>
        /// Icon instance created under IconPanel, kept so the next refresh can destroy it before
        /// creating a new one.
        /// </summary>
        protected GameObject _icon;
        public Text NameText;
        public Text SkillCooltimeText;
        public Text LevelText;
        public LocalizedText DescText;
        public GameObject NextSkillLevelDescPanel;
        public Text NextLevelText;
        public LocalizedText NextLevelDescText;

        /// <summary>
        /// Set only by Init, and every Update method resolves the entity from it, so Init has to
        /// run before any of them.
        /// </summary>
        private int _unitEid;

        public void Init(int unitEid)
        {
            _unitEid = unitEid;

            UpdateSkillIconPanel();
            UpdateSkillNameText();
            UpdateSkillCooltimeText();
            UpdateSkillLevelText();
            UpdateSkillLevelDescText();
            UpdateNextSkillLevelDescPanel();
            UpdateNextSkillLevelText();
            UpdateNextSkillLevelDescText();
        }

        /// <summary>
        /// Destroys the previous icon first, so repeated calls leave a single icon under IconPanel.
        /// The icon path comes from the concept of the skill that matches the unit's current follow
        /// level.
        /// </summary>
        public void UpdateSkillIconPanel()
        {
            if (_icon != null)
            {
                Destroy(_icon);
            }

            WorldEntity entity = Contexts.World.GetEntityWithId(_unitEid);
            GameData.JsonObject.Unit gdUnit = entity.worldGDUnit.GDUnit;

            UnitActiveSkill skillInfo = GetSkillByUnitLevel(entity.worldUnitFollowLevel.Value);

            Meta.PrefabAsset asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", $"UIImage/UnitSkillIcons/{skillInfo.GetConcept().iconPath}");
            if (asset != null)
            {
                _icon = asset.CreateInst(IconPanel.transform, false);
            }
        }

        public void UpdateSkillNameText()
        {
            WorldEntity entity = Contexts.World.GetEntityWithId(_unitEid);
            GameData.JsonObject.Unit gdUnit = entity.worldGDUnit.GDUnit;

            UnitActiveSkill skillInfo = GetSkillByUnitLevel(entity.worldUnitFollowLevel.Value);
            NameText.text = Contexts.Meta.TextService.Get(skillInfo.GetConcept().NameTextID);
        }

        public void UpdateSkillCooltimeText()
        {
            GameData.JsonObject.Unit gdUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            // The cooldown is read from the unit record rather than from the skill-level record,
            // so it is the same at every skill level.
            SkillCooltimeText.text = Contexts.Meta.TextService.Get("UNIT_SKILL_COOL_TIME", gdUnit.skillCooltime_s);
        }

        private void UpdateSkillLevelText()
        {
            // 액티브 아직 무한 Lv 아니면 유효하지 않은 정보가 들어옴
            int currentSkillLevel = GetSkillLevel();
            // With a usable level, the label gets the level line, plus a second line from
            // ACTIVE_SKILL_MAX_LEVEL_FORMAT at the group's highest level. Otherwise it falls back
            // to showing level 1.
            if (currentSkillLevel > 0)
            {
                string DescText = Contexts.Meta.TextService.Get("UNIT_DETAIL_INFO_PASSIVE_SKILL_LEVEL_FORMAT", currentSkillLevel) ?? "";
                if (IsSkillLevelMax(currentSkillLevel))
                {
                    DescText += "\n" + Contexts.Meta.TextService.Get("ACTIVE_SKILL_MAX_LEVEL_FORMAT");
                }
                LevelText.text = DescText;
            }
            else
            {
                LevelText.text = Contexts.Meta.TextService.Get("UNIT_DETAIL_INFO_PASSIVE_SKILL_LEVEL_FORMAT", 1) ?? "";
            }
        }

        /// <summary>
        /// Keyed by skill level, unlike GetSkillByUnitLevel, which takes the unit's follow level.
        /// Both read the unit record's id_s.
        /// </summary>
        private UnitActiveSkill GetSkillBySkillLevel(int skillLv)
        {
            GameData.JsonObject.Unit gdUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            UnitActiveSkill skillInfo = Contexts.GameData.Get_Index0_ActiveSkillBySkillLevel(gdUnit.id_s, skillLv);
            return skillInfo;
        }

        private UnitActiveSkill GetSkillByUnitLevel(int unitLv)
        {
            GameData.JsonObject.Unit gdUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            UnitActiveSkill skillInfo = Contexts.GameData.Get_Index0_ActiveSkillForUnit(gdUnit.id_s, unitLv);
            return skillInfo;
        }

        private int GetSkillLevel()
        {
            WorldEntity entity = Contexts.World.GetEntityWithId(_unitEid);
            // The unit's follow level picks the skill record, and that record's skillLv_s is the
            // current skill level. For example, a record with skillLv_s 3 makes the next level 4.
            return GetSkillByUnitLevel(entity.worldUnitFollowLevel.Value).skillLv_s;
        }

        private int GetNextSkillLevel()
        {
            int currentSkillLevel = GetSkillLevel();

            // Matches the fallback in UpdateSkillLevelText: an unusable level counts as 1, so the
            // next one is 2.
            if (currentSkillLevel <= 0)
            {
                return 2;
            }

            return currentSkillLevel + 1;
        }

        /// <summary>
        /// The level is looked up as a skill level through GetSkillBySkillLevel, matching what
        /// callers pass.
        /// </summary>
        private bool IsValidSkillLevel(int level)
        {
            return GetSkillBySkillLevel(level) != null;
        }

        private bool IsSkillLevelMax(int level)
        {
            GameData.JsonObject.Unit gdUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            string atvSkillID = gdUnit.GetActiveSkillIDForOwnableUnit();
            // Takes every UnitActiveSkill whose groupID_s equals the unit's active skill ID, picks
            // the one with the highest skillLv_s and compares it with level. With levels 1 to 5 in
            // the group, only 5 returns true.
            return Contexts.Meta.GD.GetList<UnitActiveSkill>().Where(gdUnitActiveSkill => gdUnitActiveSkill.groupID_s == atvSkillID).OrderByDescending(gdUnitActiveSkill => gdUnitActiveSkill.skillLv_s).FirstOrDefault().skillLv_s == level;
        }

        private void UpdateSkillLevelDescText()
        {
            // 액티브 아직 무한 Lv 아니면 유효하지 않은 정보가 들어옴
            int currentSkillLevel = GetSkillLevel();
            // Uses the same clamp as the level label, so the description matches the level shown.
            currentSkillLevel = currentSkillLevel > 0 ? currentSkillLevel : 1;

            UnitActiveSkill skillInfo = GetSkillBySkillLevel(currentSkillLevel);
            DescText.SetText(skillInfo.GetDescText());
        }

        private void UpdateNextSkillLevelDescPanel()
        {
            int currentSkillLevel = GetSkillLevel();
            // Computes the next level the same way as GetNextSkillLevel. The panel is hidden at
            // the group's highest level or when no record exists for the next level.
            int nextSkillLevel = currentSkillLevel > 0 ? currentSkillLevel + 1 : 2;

            NextSkillLevelDescPanel.SetActive(!IsSkillLevelMax(currentSkillLevel) && IsValidSkillLevel(nextSkillLevel));
        }

        private void UpdateNextSkillLevelText()
        {
            int nextSkillLevel = GetNextSkillLevel();

            // Writes only when the next level exists; otherwise the earlier text stays, and
            // visibility is left to UpdateNextSkillLevelDescPanel.
            if (IsValidSkillLevel(nextSkillLevel))
            {
                NextLevelText.text = Contexts.Meta.TextService.Get("UNIT_DETAIL_INFO_PASSIVE_SKILL_LEVEL_FORMAT", nextSkillLevel) ?? "";
            }

        }

        private void UpdateNextSkillLevelDescText()
        {
            int nextSkillLevel = GetNextSkillLevel();

            if (IsValidSkillLevel(nextSkillLevel))
            {
                UnitActiveSkill nextSkillInfo = GetSkillBySkillLevel(nextSkillLevel);
                string DescText = nextSkillInfo.GetDescText();
                // Appends a line with the level at which the next skill level opens, looked up by
                // that skill level.
                DescText += $"\n{Contexts.Meta.TextService.Get("PASSIVE_SKILL_ROW_UNLOCK_LEVEL_FORMAT", Contexts.GameData.GetActiveSkillOpenLevelBySkillLevel(nextSkillLevel))}";

                // Writes into the Text exposed by the LocalizedText directly, instead of calling
                // SetText as UpdateSkillLevelDescText does.
                NextLevelDescText.text.text = DescText;
            }

        }
    }
}
