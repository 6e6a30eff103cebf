/*
 * Fills a tooltip with one unit's synergy: its icon, name, short description, and the list of
 * effect ids for the detailed description. Init stores the unit's entity id and runs four updates.
 * Each update looks the entity up again and reads the first entry of the unit's synergy id list. A
 * unit therefore needs an existing entity and at least one synergy id before Init is called.
 */
using System;
using UnityEngine;
using GameData.JsonObject;
using System.Linq;
using Meta;

namespace UI.Unit
{
    public class RegionTooltip : UITooltip
    {
        public LocalizedText SynergyNameText;
        public LocalizedText SynergyDescText;
        public LocalizedText SynergyDetailDescText;
        public GameObject SynergyIconPanel;
        GameObject _synergyIcon;
        int _unitEid;
        
        public void Init(int unitEid)
        {
            _unitEid = unitEid;
            UpdateSynergyIcon();
            UpdateSynergyNameText();
            UpdateSynergyDescText();
            UpdateSynergyDetailDescText();
        }

        private void UpdateSynergyIcon()
        {
            // Any icon from an earlier Init is destroyed first. If the new prefab does not load,
            // no icon is created and the panel stays empty.
            if (_synergyIcon != null)
            {
                UnityEngine.Object.Destroy(_synergyIcon);
            }

            var worldUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            SetSynergyIcon(worldUnit);
        }

        private void UpdateSynergyNameText()
        {
            var worldUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            SetSynergyNameText(worldUnit);
        }
        
        private void UpdateSynergyDescText()
        {
            var worldUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            SetSynergyDescText(worldUnit);
        }

        private void UpdateSynergyDetailDescText()
        {
            var worldUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            SetSynergyDetailDescText(worldUnit);
        }

        private void SetSynergyIcon(GameData.JsonObject.Unit gdUnit)
        {
            // Only the first synergy id is used.
            string synergyId = gdUnit.synergyIDs_s[0];
            Synergy synergy = Contexts.GameData.Get<Synergy>(synergyId);

            PrefabAsset assetPrefab = Contexts.Meta.AssetService.LoadAssetPrefabUI(synergy.iconPrefabPath);
            if (assetPrefab != null)
            {
                _synergyIcon = assetPrefab.CreateInst(SynergyIconPanel.transform, false);
            }
        }

        private void SetSynergyNameText(GameData.JsonObject.Unit gdUnit)
        {
            string synergyId = gdUnit.synergyIDs_s[0];
            Synergy synergy = Contexts.GameData.Get<Synergy>(synergyId);
            // The text id is handed to LocalizedText rather than looked up here.
            SynergyNameText.SetText(synergy.NameTextID);
        }
        
        private void SetSynergyDescText(GameData.JsonObject.Unit gdUnit)
        {
            string synergyId = gdUnit.synergyIDs_s[0];
            Synergy synergy = Contexts.GameData.Get<Synergy>(synergyId);
            SynergyDescText.SetText(synergy.DescTextID);
        }

        private void SetSynergyDetailDescText(GameData.JsonObject.Unit gdUnit)
        {
            string synergyId = gdUnit.synergyIDs_s[0];
            Synergy synergy = Contexts.GameData.Get<Synergy>(synergyId);
            // The detailed text is built from the ids of every effect in the synergy, in their
            // stored order.
            SynergyDetailDescText.SetSynergyDescText(synergy.SynergyEffects.Select(item => item.id_s).ToList());
        }
    }
}
