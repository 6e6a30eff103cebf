/*
 * Fills a unit info menu with three sections: specialty, synergy and default active skill. There
 * are two entry points. SetUnitEid reads the unit record from a world entity through the Update
 * methods, which destroy earlier icons and then call the matching Set methods. SetUnitByData
 * passes a unit record straight to the Set methods. Each Set method loads its own text or icon
 * from that record and writes to its own field.
 */
using GameEnums;
using GameData.JsonObject;
using FF;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UI.Unit
{
    public class UnitBaseInfo : T2MenuUI
    {
        public LocalizedText SpecialtyNameText;
        public LocalizedText SpecialtyDescText;
        public GameObject SpecialtyIconPanel;
        /// <summary>
        /// Icon instances are stored here so the Update methods can destroy them before a new one
        /// is created.
        /// </summary>
        private GameObject _specialtyIcon;

        public LocalizedText SynergyNameText;
        public LocalizedText SynergyDescText;
        public LocalizedText SynergyDetailDescText;
        public GameObject SynergyIconPanel;
        private GameObject _synergyIcon;

        public LocalizedText SkillNameText;
        public LocalizedText SkillDescText;
        public GameObject SkillIconPanel;
        private GameObject _skillIcon;

        /// <summary>
        /// Used only by the Update methods, which look the entity up again each time.
        /// </summary>
        private int _unitEid;

        public void OnClickCloseButton()
        {
            Close();
        }

        public void SetUnitEid(int unitEid)
        {
            _unitEid = unitEid;

            UpdateSpecialtyIcon();
            UpdateSpecialtyNameText();
            UpdateSpecialtyDescText();

            UpdateSynergyIcon();
            UpdateSynergyNameText();
            UpdateSynergyDescText();
            UpdateSynergyDetailDescText();

            UpdateSkillIcon();
            UpdateSkillNameText();
            UpdateSkillDescText();
        }

        /// <summary>
        /// Takes a unit record directly, with no world entity, and calls the Set methods in skill,
        /// specialty, synergy order.
        /// </summary>
        public void SetUnitByData(GameData.JsonObject.Unit kUnitInfo)
        {
            SetSkillIcon(kUnitInfo);
            SetSkillNameText(kUnitInfo);
            SetSkillDescText(kUnitInfo);

            SetSpecialtyIcon(kUnitInfo);
            SetSpecialtyNameText(kUnitInfo);
            SetSpecialtyDescText(kUnitInfo);

            SetSynergyIcon(kUnitInfo);
            SetSynergyNameText(kUnitInfo);
            SetSynergyDescText(kUnitInfo);
            SetSynergyDetailDescText(kUnitInfo);
        }

        private void UpdateSkillIcon()
        {
            if (_skillIcon != null)
            {
                Destroy(_skillIcon);
            }

            GameData.JsonObject.Unit gdUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            SetSkillIcon(gdUnit);
        }

        private void UpdateSkillNameText()
        {
            GameData.JsonObject.Unit gdUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            SetSkillNameText(gdUnit);
        }

        private void UpdateSkillDescText()
        {
            GameData.JsonObject.Unit gdUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            SetSkillDescText(gdUnit);
        }

        private void UpdateSpecialtyIcon()
        {
            if (_specialtyIcon != null)
            {
                Destroy(_specialtyIcon);
            }

            GameData.JsonObject.Unit gdUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            SetSpecialtyIcon(gdUnit);
        }

        private void UpdateSpecialtyNameText()
        {
            GameData.JsonObject.Unit gdUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            SetSpecialtyNameText(gdUnit);
        }

        private void UpdateSpecialtyDescText()
        {
            GameData.JsonObject.Unit gdUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            SetSpecialtyDescText(gdUnit);
        }

        private void UpdateSynergyIcon()
        {
            if (_synergyIcon != null)
            {
                Destroy(_synergyIcon);
            }

            GameData.JsonObject.Unit gdUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            SetSynergyIcon(gdUnit);
        }

        private void UpdateSynergyNameText()
        {
            GameData.JsonObject.Unit gdUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            SetSynergyNameText(gdUnit);
        }

        private void UpdateSynergyDescText()
        {
            GameData.JsonObject.Unit gdUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            SetSynergyDescText(gdUnit);
        }

        private void UpdateSynergyDetailDescText()
        {
            GameData.JsonObject.Unit gdUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            SetSynergyDetailDescText(gdUnit);
        }

        private void SetSkillIcon(GameData.JsonObject.Unit gdUnit)
        {
            // Always uses the unit's default active skill, not one picked by level.
            Meta.PrefabAsset asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", $"UIImage/UnitSkillIcons/{gdUnit.GetDefaultActiveSkill().GetConcept().iconPath}");
            if (asset != null)
            {
                _skillIcon = asset.CreateInst(SkillIconPanel.transform, false);
            }
        }

        private void SetSkillNameText(GameData.JsonObject.Unit gdUnit)
        {
            SkillNameText.SetActiveSkillNameText(gdUnit.GetDefaultActiveSkill().id_s);
        }

        private void SetSkillDescText(GameData.JsonObject.Unit gdUnit)
        {
            SkillDescText.SetText(gdUnit.GetDefaultActiveSkill().GetDescText());
        }

        private void SetSpecialtyIcon(GameData.JsonObject.Unit gdUnit)
        {
            Meta.PrefabAsset asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", $"Images/Specialties/{gdUnit.specialty_s}");
            if (asset != null)
            {
                _specialtyIcon = asset.CreateInst(SpecialtyIconPanel.transform, false);
            }
        }

        private void SetSpecialtyNameText(GameData.JsonObject.Unit gdUnit)
        {
            // The text key is built from the specialty; a specialty of X gives
            // UNIT_SPECIALTY_NAME_X, and the icon path uses the same value.
            SpecialtyNameText.SetText($"UNIT_SPECIALTY_NAME_{gdUnit.specialty_s}");
        }

        private void SetSpecialtyDescText(GameData.JsonObject.Unit gdUnit)
        {
            SpecialtyDescText.SetText($"UNIT_SPECIALTY_DESC_{gdUnit.specialty_s}");
        }

        private void SetSynergyIcon(GameData.JsonObject.Unit gdUnit)
        {
            // Only the first synergy id is used; the other synergy methods read the same first
            // entry.
            ObscuredString synergyID = gdUnit.synergyIDs_s[0];
            Synergy gdSynergy = Contexts.GameData.Get<Synergy>(synergyID);

            Meta.PrefabAsset asset = Contexts.Meta.AssetService.LoadAssetPrefabUI(gdSynergy.iconPrefabPath);
            if (asset != null)
            {
                _synergyIcon = asset.CreateInst(SynergyIconPanel.transform, false);
            }
        }

        private void SetSynergyNameText(GameData.JsonObject.Unit gdUnit)
        {
            ObscuredString synergyID = gdUnit.synergyIDs_s[0];
            Synergy gdSynergy = Contexts.GameData.Get<Synergy>(synergyID);
            SynergyNameText.SetText(gdSynergy.NameTextID);
        }

        private void SetSynergyDescText(GameData.JsonObject.Unit gdUnit)
        {
            ObscuredString synergyID = gdUnit.synergyIDs_s[0];
            Synergy gdSynergy = Contexts.GameData.Get<Synergy>(synergyID);
            SynergyDescText.SetText(gdSynergy.DescTextID);
        }

        private void SetSynergyDetailDescText(GameData.JsonObject.Unit gdUnit)
        {
            ObscuredString synergyID = gdUnit.synergyIDs_s[0];
            Synergy gdSynergy = Contexts.GameData.Get<Synergy>(synergyID);
            // Passes the ids of all the synergy's effects so the text can list them.
            SynergyDetailDescText.SetSynergyDescText(gdSynergy.SynergyEffects.Select(item => item.id_s).ToList());
        }

        /// <summary>
        /// The back button closes the menu, the same as the close button.
        /// </summary>
        public override void OnAndroidBackButton()
        {
            Close();
        }
    }
}
