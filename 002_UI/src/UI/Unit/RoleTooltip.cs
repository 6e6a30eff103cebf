/*
 * Fills a tooltip with a unit's specialty and attack delay. Init stores the entity id, then
 * replaces the specialty icon and writes the specialty name, its description and the attack delay
 * text. Each of these steps looks the unit entity up again by id. The text keys and the icon path
 * are built from the unit's specialty value.
 */
using UnityEngine;
using UnityEngine.UI;
using GameData.JsonObject;
using Meta;
using Text = UnityEngine.UI.Text;

namespace UI.Unit
{
    public class RoleTooltip : UITooltip
    {
        public LocalizedText SpecialtyNameText;
        public LocalizedText SpecialtyDescText;
        public GameObject SpecialtyIconPanel;
        GameObject _specialtyIcon;
        public Text AttackSpeedText;
        int _unitEid;
        
        public void Init(int unitEid)
        {   
            _unitEid = unitEid;
            UpdateSpecialtyIcon();
            UpdateSpecialtyNameText();
            UpdateSpecialtyDescText();
            UpdateAttackSpeedText();
        }

        private void UpdateSpecialtyIcon()
        {
            if (_specialtyIcon != null)
            {
                // An earlier icon is removed before a new one is created; when the prefab is
                // missing, the panel stays empty.
                UnityEngine.Object.Destroy(_specialtyIcon);
            }

            var worldUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            SetSpecialtyIcon(worldUnit);
        }

        private void UpdateSpecialtyNameText()
        {
            var worldUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            SetSpecialtyNameText(worldUnit);
        }
        
        private void UpdateSpecialtyDescText()
        {
            var worldUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            SetSpecialtyDescText(worldUnit);
        }

        private void UpdateAttackSpeedText()
        {
            var worldUnit = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit;
            // atkDelay_s is passed as the argument to the UNIT_BASIC_ATTACK_DELAY format.
            AttackSpeedText.text = Contexts.Meta.TextService.Get("UNIT_BASIC_ATTACK_DELAY", worldUnit.UnitStat.atkDelay_s);
        }

        private void SetSpecialtyIcon(GameData.JsonObject.Unit gdUnit)
        {
            // A specialty value S loads the prefab at Images/Specialties/S under "ui".
            PrefabAsset assetPrefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui", $"Images/Specialties/{gdUnit.specialty_s}");
            if (assetPrefab != null)
            {
                _specialtyIcon = assetPrefab.CreateInst(SpecialtyIconPanel.transform, false);
            }
        }

        private void SetSpecialtyNameText(GameData.JsonObject.Unit gdUnit)
        {
            // Two lookups happen here. UNIT_SPECIALTY_NAME_S gives the localized specialty name,
            // which is then inserted into the UNIT_SPECIALTY_NAME format.
            SpecialtyNameText.SetText(Contexts.Meta.TextService.Get("UNIT_SPECIALTY_NAME", Contexts.Meta.TextService.Get($"UNIT_SPECIALTY_NAME_{gdUnit.specialty_s}")));
        }
        
        private void SetSpecialtyDescText(GameData.JsonObject.Unit gdUnit)
        {
            // The key is built from the specialty value and passed to LocalizedText unresolved.
            SpecialtyDescText.SetText($"UNIT_SPECIALTY_DESC_{gdUnit.specialty_s}");
        }
    }
}
