using System.Collections.Generic;
using GameEnums;
using UI.Icons;
using UnityEngine;

namespace UI.Unit
{
    /// <summary>
    /// The gear a unit wears, one icon per gear part. A part with nothing worn shows no icon.
    /// </summary>
    public class WornEquipInfo : MonoBehaviour
    {
        public GearIcon GearIconA;
        public GearIcon GearIconB;
        public GearIcon GearIconC;

        private int _unitEid = -1;

        public void SetUnitEid(int unitEid)
        {
            _unitEid = unitEid;
            foreach (var entry in GetGearIcons())
            {
                GetSlotIcon(entry.Key).gameObject.SetActive(entry.Value != null);
            }
        }

        /// <summary>
        /// Maps each gear part to its icon, set to the worn gear; null where the part is empty.
        /// </summary>
        public Dictionary<GearPart, Icon> GetGearIcons()
        {
            var icons = new Dictionary<GearPart, Icon>();
            WorldEntity unitE = _unitEid >= 0 ? Contexts.World.GetEntityWithId(_unitEid) : null;
            foreach (var part in new[] { GearPart.GA, GearPart.GB, GearPart.GC })
            {
                string gearGuid = unitE != null ? unitE.GetUnitGearGuidForPart(part) : null;
                if (string.IsNullOrEmpty(gearGuid))
                {
                    icons[part] = null;
                    continue;
                }
                var gearE = Contexts.World.GetEntityWithWorldGearGuid(gearGuid);
                var icon = GetSlotIcon(part);
                icon.Init(gearE.worldGDGear.GDGear.id);
                icons[part] = icon;
            }
            return icons;
        }

        /// <summary>
        /// A press on a gear slot (its GearPart's name): an empty slot opens the list of gear the unit can put on
        /// there (UnitDetailInfoEquipGear); a worn gear opens its detail (GearDetailInfoPopup: change, upgrade,
        /// enchant). Once gear is put on or changed the slots show it.
        /// </summary>
        public void OnClickGearSlot(string part)
        {
            var gearPart = (GearPart)System.Enum.Parse(typeof(GearPart), part);
            string gearGuid = Contexts.World.GetEntityWithId(_unitEid).GetUnitGearGuidForPart(gearPart);
            if (string.IsNullOrEmpty(gearGuid))
            {
                FF.UIOpener.OpenMenuUI("ui_unitdetailinfo", "UnitDetailInfoEquipGear", go =>
                {
                    var popup = go.GetComponent<UI.EquipSelect.UIGearEquipSelectPopup>();
                    popup.Initialize(_unitEid, gearPart);
                    popup.EquipFinishedEvent.AddListener(() => SetUnitEid(_unitEid));
                    popup.ReplaceFinishedEvent.AddListener(() => SetUnitEid(_unitEid));
                });
                return;
            }
            FF.UIOpener.OpenMenuUI("ui_gear", "GearDetailInfoPopup", go =>
            {
                var popup = go.GetComponent<UI.GearDetailInfoPopup.UIGearDetailInfoPopup>();
                popup.Initialize(UI.GearDetailInfoPopup.EGearDetailInfoType.GEAR, Contexts.World.GetEntityWithWorldGearGuid(gearGuid).id.Value, _unitEid);
                popup.ReplaceFinishedEvent.AddListener(() => SetUnitEid(_unitEid));
                popup.UnequipFinishedEvent.AddListener(() => SetUnitEid(_unitEid));
            });
        }

        /// <summary>
        /// The worn gear's icons are cleaned up before they go with the view, which returns their pooled parts.
        /// </summary>
        protected void OnDestroy()
        {
            foreach (var icon in new[] { GearIconA, GearIconB, GearIconC })
            {
                if (icon.IsInitialized)
                {
                    icon.CleanUp();
                }
            }
        }

        private GearIcon GetSlotIcon(GearPart part)
        {
            switch (part)
            {
                case GearPart.GA: return GearIconA;
                case GearPart.GB: return GearIconB;
                default: return GearIconC;
            }
        }
    }
}
