/*
 * Popup for one embassy region. It shows the region's level and progress, one skill row per
 * EmbassySkill value, and a cheat that sets the region level from the input field. SetRegion binds
 * the popup once and registers a growth listener on the region entity so the status line follows
 * every growth change, and OnDestroy unregisters it. The same input field is handed to every skill
 * row for their own level cheat.
 */
using System;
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

namespace UI.ContTest
{
    public class ContTestVillageEmbassyRegionPopup : ContTestWindowBase, IWorldEmbassyRegionGrowthListener
    {
        public InputField InputValueText;
        public Text PointStatus;
        public GameObject SkillRows;
        
        /// <summary>
        /// Empty until SetRegion binds. Both GetRegionEntity and the one-time guard depend on it.
        /// </summary>
        private string _regionID;
        
        /// <summary>
        /// Returns null until a region id is bound, so OnDestroy on an unbound popup unregisters
        /// nothing.
        /// </summary>
        WorldEntity GetRegionEntity()
        {
            if (string.IsNullOrEmpty(_regionID))
            {
                return null;
            }
            return Contexts.World.GetEmbassyRegionEntity(_regionID);
        }
        
        public void SetRegion(string regionID)
        {
            // Only the first call binds. Later calls are ignored, so the listener is registered
            // once and skill rows are not duplicated.
            if (string.IsNullOrEmpty(_regionID))
            {
                _regionID = regionID;
                
                WorldEntity regionEntity = Contexts.World.GetEmbassyRegionEntity(regionID);
                regionEntity.AddWorldEmbassyRegionGrowthListener(this);

                UpdateRegionInfo();
                PopulateSkillRows();
            }
        }
        
        protected override void OnDestroy()
        {
            base.OnDestroy();
            
            GetRegionEntity()?.RemoveWorldEmbassyRegionGrowthListener(this);
        }

        void UpdateRegionInfo()
        {
            WorldEntity regionEntity = GetRegionEntity();
            int level = regionEntity.worldEmbassyRegionGrowth.Level;
            int point = regionEntity.worldEmbassyRegionGrowth.Point;

            // Uses the next level's row as the target. For example, level 0 with 30 points and a
            // level-1 row of 50 reads "Lv.0 (30/50)". If there is no row, the text shows MAX.
            EmbassyRegionLevel currRegionLevel = Contexts.GameData.GetEmbassyRegionLevel(_regionID, level + 1);
            if (currRegionLevel != null)
            {
                PointStatus.text = $"Lv.{level} ({point}/{currRegionLevel.point})";
            }
            else
            {
                PointStatus.text = $"Lv.{level} ({point}/MAX)";
            }
        }
        
        void PopulateSkillRows()
        {
            // Creates one row per EmbassySkill enum value, in enum order.
            foreach (object obj in Enum.GetValues(typeof(EmbassySkill)))
            {
                EmbassySkill es = (EmbassySkill)obj;

                GameObject regionSkillRowGo = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Village/EmbassyRegionSkill").CreateInst(SkillRows.transform, false);
                ContTestVillageEmbassyRegionSkill regionSkillRow = regionSkillRowGo.GetComponent<ContTestVillageEmbassyRegionSkill>();
                regionSkillRow.SetupEmbassySkill(_regionID, es, InputValueText);
            }
        }

        /// <summary>
        /// Checks the input before the cheat call. Text that is not an integer, or a level with no
        /// EmbassyRegionLevel row for this region, shows a toast and stops.
        /// </summary>
        public void OnRegionSetLevelButtonPressed()
        {
            WorldEntity erE = GetRegionEntity();

            int lv;
            if (!int.TryParse(InputValueText.text, out lv))
            {
                UIOpener.OpenToastMessage("[ContTest] 설정할 레벨이 정상값이 아님. (현재 입력 값 = " + InputValueText.text + ")");
                return;
            }
            
            EmbassyRegionLevel regionLevel = Contexts.GameData.GetEmbassyRegionLevel(_regionID, lv);
            if (regionLevel == null)
            {
                UIOpener.OpenToastMessage($"[ContTest] {_regionID} 설정할 레벨 {lv} 존재하지 않음.");
                return;
            }

            // The callback only reports the returned level. The status line updates through
            // OnWorldEmbassyRegionGrowth when the entity's growth changes.
            Contexts.World.CallEmbassyRegionCheatSetLevel(_regionID, lv, res =>
            {
                UIOpener.OpenToastMessage($"[ContTest] {_regionID} Level = {res.regionUpdated.level}");
            });
        }
        
        /// <summary>
        /// The arguments are ignored and the status is read again from the region entity.
        /// </summary>
        public void OnWorldEmbassyRegionGrowth(WorldEntity entity, int point, int level)
        {
            UpdateRegionInfo();
        }
    }
}
