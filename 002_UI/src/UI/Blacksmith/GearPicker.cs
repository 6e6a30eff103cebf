/*
 * Popup listing the gears a unit could equip in one part, shown in a gear slot grid. Init stores
 * the unit and an optional gear guid, picks candidate gears from the world, orders them and resets
 * the grid's scroll position.
 */
using System.Linq;
using Controllers;
using GameData.JsonObject;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.Events;

namespace UI.Blacksmith
{
    public class GearPicker : T2MenuUI
    {
        public GearCardSlotGrid SlotGrid;

        public UnityEvent EquipFinishedEvent;
        public UnityEvent ReplaceFinishedEvent;

        private WorldEntity _unitEntity;
        private string _gearGuid;

        public void OnClickCancelButton()
        {
            Close();
        }

        public void Init(WorldEntity unitEntity, GameEnums.GearPart part)
        {
            // Passes an empty gear guid.
            Init(unitEntity, part, string.Empty);
        }

        public void Init(WorldEntity unitEntity , GameEnums.GearPart part, string gearGuid)
        {
            _unitEntity = unitEntity;
            _gearGuid = gearGuid;
            
            var gearEs = Contexts.World.GetGroup(WorldMatcher.WorldGearGuid);
            // A candidate must match the requested part, must not be attached to any unit (its
            // unit guid is empty) and must share the unit's specialty.
            var gears = gearEs.GetEntities().Where(entity => entity.worldGDGear.GDGear.Part == part
                                                             && string.IsNullOrEmpty(entity.worldGearUnitGuid.Value) 
                                                             && entity.worldGDGear.GDGear.specialty.Equals(_unitEntity.worldGDUnit.GDUnit.specialty_s)).ToList();

            // Higher grade comes first, then ascending gear data id. Grades 5, 5, 3 with ids 11,
            // 7, 20 come out as 5/7, 5/11, 3/20.
            gears.Sort((x, y) =>
            {
                var gradeX = x.worldGDGear.GDGear.grade;
                var gradeY = y.worldGDGear.GDGear.grade;
                if (gradeX < gradeY) return 1;
                if (gradeX > gradeY) return -1;
                return x.worldGDGear.GDGear.id.CompareTo(y.worldGDGear.GDGear.id);
            });
            
            var gearEIds = gears.Select(entity => entity.id.Value).ToList();

            SlotGrid.SetAllGearEid(gearEIds);
            SlotGrid.ResetScrollPosition();
        }

        public void OnClickGearCardEvent(GearCard card)
        {
        }

        public override void OnAndroidBackButton()
        {
            OnClickCancelButton();
        }
    }
}
