/*
 * One skill row inside the region popup. It shows the skill's level and the coin cost of the next
 * level, and offers a cheat that sets the level from the popup's shared input field.
 * SetupEmbassySkill binds the region and skill once and registers a level listener on the skill
 * entity so the row refreshes on every level change, and OnDestroy unregisters it. Before calling
 * the server, the cheat checks the input against the level table, the region level and the sum of
 * skill levels in the region.
 */
using Entitas;
using FF;
using FF.Res;
using GameData.JsonObject;
using GameEnums;
using FENVOLIA.Backend;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Object = System.Object;

namespace UI.ContTest
{
    public class ContTestVillageEmbassyRegionSkill: MonoBehaviour, IWorldEmbassySkillLevelListener
    {
        private string _regionID;
        private EmbassySkill _embassySkill;
        /// <summary>
        /// Owned by the popup and shared by every skill row, so all rows read the same typed value.
        /// </summary>
        private InputField _lvValueInputField;
        
        public Text SkillName;
        public Text SkillLevel;
        public AnimationButton LevelUpButton;
        public Text LevelUpButtonText;
        
        /// <summary>
        /// Its lifetime is tied to this component: it is created in Start and destroyed in
        /// OnDestroy.
        /// </summary>
        private WorldEntity _worldAnyEventListenerE;
        
        /// <summary>
        /// Returns null until SetupEmbassySkill binds a region, so OnDestroy on an unbound row
        /// unregisters nothing.
        /// </summary>
        WorldEntity GetEmbassySkillEntity()
        {
            if (string.IsNullOrEmpty(_regionID))
            {
                return null;
            }
            return Contexts.World.GetEmbassySkillEntity(_regionID, _embassySkill.ToString());
        }

        void Start()
        {
            _worldAnyEventListenerE = Contexts.World.CreateEntity();
        }
        
        private void OnDestroy()
        {
            _worldAnyEventListenerE?.Destroy();
            _worldAnyEventListenerE = null;
            
            GetEmbassySkillEntity()?.RemoveWorldEmbassySkillLevelListener(this);
        }
        
        public void SetupEmbassySkill(string regionID, EmbassySkill es, InputField lvValueInputField)
        {
            // Binding happens once. Repeat calls keep the first region, skill and input field.
            if (string.IsNullOrEmpty(_regionID))
            {
                _regionID = regionID;
                _embassySkill = es;
                _lvValueInputField = lvValueInputField;
                GetEmbassySkillEntity().AddWorldEmbassySkillLevelListener(this);

                SkillName.text = $"{_regionID} - {_embassySkill}";

                UpdateLevel();
            }
        }
        
        void UpdateLevel()
        {
            WorldEntity esE = GetEmbassySkillEntity();
            
            SkillLevel.text = $"Lv.{esE.worldEmbassySkillLevel.Value}";

            // Shows the cost of level current+1. If there is no row for that level, the skill is
            // at max and the button is disabled.
            EmbassyRegionSkillLevel nextSkillLevel = Contexts.GameData.Get<EmbassyRegionSkillLevel>(esE.worldEmbassySkillLevel.Value + 1);
            if (nextSkillLevel == null)
            {
                LevelUpButtonText.text = $"LevelUp (MAX)";
                LevelUpButton.Interactable = false;
            }
            else
            {
                LevelUpButtonText.text = $"LevelUp ({nextSkillLevel.coin} coins)";
                LevelUpButton.Interactable = true;
            }
        }
        
        public void OnCheatSetLevelButtonPressed()
        {
            WorldEntity esE = GetEmbassySkillEntity();
            if (esE == null)
            {
                return;
            }
            
            int lv;
            if (!int.TryParse(_lvValueInputField.text, out lv))
            {
                UIOpener.OpenToastMessage("[ContTest] 설정할 레벨이 정상값이 아님. (현재 입력 값 = " + _lvValueInputField.text + ")");
                return;
            }
            
            // A positive level needs a row in EmbassyRegionSkillLevel. Level 0 skips this check
            // and the region checks below.
            EmbassyRegionSkillLevel skillLevel = Contexts.GameData.Get<EmbassyRegionSkillLevel>(lv);
            if (lv > 0 && skillLevel == null)
            {
                UIOpener.OpenToastMessage($"[ContTest] {_regionID}/{_embassySkill}: Level {lv} 존재하지 않음.");
                return;
            }

            if (lv > 0)
            {
                // Rejects a level whose unlockRegLv is above the region's current level, for
                // example region level 2 against an unlockRegLv of 3.
                int regLv = Contexts.World.GetEmbassyRegionEntity(_regionID).worldEmbassyRegionGrowth.Level;
                if (regLv < skillLevel.unlockRegLv)
                {
                    UIOpener.OpenToastMessage($"[ContTest] {_regionID}/{_embassySkill}: 발전도 부족 Level {regLv} < {skillLevel.unlockRegLv}");
                    return;
                }
                
                // The region's skill-level sum plus one may not exceed the region level. For
                // example, with region level 3 a sum of 3 is rejected and a sum of 2 passes.
                int lvSum = Contexts.World.GetEmbassySkillLevelSum(_regionID);
                if (lvSum + 1 > regLv)
                {
                    UIOpener.OpenToastMessage($"[ContTest] {_regionID}/{_embassySkill}: 발전도 = {regLv}, 스킬 레벨 총합 = {lvSum} (초과할 수 없음 #1714)");
                    return;
                }
            }

            // The toast reports the returned level. The row itself refreshes through
            // OnWorldEmbassySkillLevel.
            Contexts.World.CallEmbassySkillCheatSetLevel(_regionID, _embassySkill.ToString(), lv, res =>
            {
                UIOpener.OpenToastMessage($"[ContTest] {_regionID}/{_embassySkill}: Level = {res.skillUpdated.level}");
            });
        }
        
        /// <summary>
        /// The arguments are ignored, and UpdateLevel reads the level again from the skill entity.
        /// </summary>
        public void OnWorldEmbassySkillLevel(WorldEntity entity, int value)
        {
            UpdateLevel();
        }
    }
}
