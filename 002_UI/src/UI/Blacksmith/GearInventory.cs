/*
 * On Start, takes every world entity that has a gear guid and passes their ids to the slot grid in
 * the group's order, with the part filter set to GA.
 */
using System.Linq;
using Controllers;
using Entitas;
using Meta;
using UnityEngine;

namespace UI.Blacksmith
{
    public class GearInventory: MonoBehaviour, IWorldGearAnyGuidListener
    {
        protected IGroup<WorldEntity> _gearEs;
        protected GameEnums.GearPart _gearPart;

        public GearCardSlotGrid SlotGrid;

        public void OnWorldGearAnyGuid(WorldEntity entity, string value)
        {
        }

        public void SetFilter(GameEnums.GearPart gearPart)
        {
            _gearPart = gearPart;
        }

        void Start()
        {
            // The group is read only here, so the grid is filled only once.
            _gearEs = Contexts.World.GetGroup(WorldMatcher.WorldGearGuid);
            _gearPart = GameEnums.GearPart.GA;
            
            UpdateSlotGrid();
        }

        void UpdateSlotGrid()
        {
            SlotGrid.SetAllGearEid( _gearEs.GetEntities().Select(entity => entity.id.Value).ToList() );
        }
    }
}
