/*
 * Shows a region's embassy skills through SkillList and forwards region, level-up and reset events
 * to it. Its buttons open the info and reset popups for the current region.
 */
using System;
using System.Collections.Generic;
using Entitas;
using FF;
using GameData;
using UnityEngine;
using Utilities;

namespace UI.EmbassyComponent
{
    public class SkillBoard : MonoBehaviour
    {
        private GameEnums.Region _region;
    
        public SkillList SkillList;

        /// <summary>
        /// Moves SkillList back to its local origin before loading, so each region starts from the
        /// same list position.
        /// </summary>
        public void SetRegion(GameEnums.Region region)
        {
            _region = region;

            this.SkillList.transform.localPosition = Vector3.zero;

            this.SkillList.SetRegion(_region);
        }

        public void OnRegionLevelUpEvent(object sender, RegionLevelUpEventArgs args)
        {
            this.SkillList.OnRegionLevelUpEvent(sender, args);
        }
        
        /// <summary>
        /// Builds a float level for every EmbassySkill value by looking up that region's skill
        /// entity, giving each enum value its own key.
        /// </summary>
        private Dictionary<GameEnums.EmbassySkill, float> GetRegionSkillLevels(GameEnums.Region region)
        {
            var dic = new Dictionary<GameEnums.EmbassySkill, float>();
            foreach (var type in Enum.GetValues(typeof(GameEnums.EmbassySkill)))
            {
                var worldSkill = Contexts.World.GetEmbassySkillEntity(region,(GameEnums.EmbassySkill) type);
                dic[(GameEnums.EmbassySkill) type] = (float) worldSkill.worldEmbassySkillLevel.Value;
            }

            return dic;
        }
        
        public void OnClickShowEmbassyInfoButton()
        {
            UIOpener.OpenMenuUI("ui_villageembassy", "EmbassyInfoPopup", (go) =>
            {
                go.GetComponent<EmbassyInfoPopup>().Init(_region);
            });
        }

        public void OnClickResetEmbassySkillButton()
        {
            UIOpener.OpenMenuUI("ui_villageembassy", "EmbassyResetPopup", (go) =>
            {
                var ui = go.GetComponent<ResetEmbassySkillPopup>();
                ui.Init(_region);
                // Each opened reset popup gets its own subscription, so resets made there reach
                // SkillList through OnSkillLevelResetedEvent.
                ui.SkillLevelResetedEvent += OnSkillLevelResetedEvent;
            });
        }

        public void OnSkillLevelResetedEvent(object sender, EventArgs args)
        {
            this.SkillList.OnSkillLevelResetedEvent(sender, args);
        }

    }
}
