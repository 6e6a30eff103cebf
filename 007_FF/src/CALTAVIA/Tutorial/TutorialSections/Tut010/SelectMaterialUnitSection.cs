/*
 * Points the player at a unit to use as ascension material in the hall's ascension tab. Proceed
 * picks the first unit in the grid whose game-data ID matches the TUTO_ASCENSION_UNIT constant and
 * that is not the chosen base unit, not already a material, not locked and not in the Default
 * party. It finds that unit's position in the grid, points at the icon slot with that key and
 * advances when the slot is clicked. If no unit qualifies, the section advances at once.
 */
using CALTAVIA.Tutorial.TutorialSectionComponent;
using GameData.JsonObject;
using System;
using System.Linq;
using UI;
using UI.HallComponent;
using UI.IconGrids;
using UI.IconSlots;
using UnityEngine;
using FF.Tutorial.TutorialSections;

namespace CALTAVIA.Tutorial.TutorialSections.Tut010
{
    public class SelectMaterialUnitSection : TutorialSection
    {
        public IconPointer IconPointer;

        public override void Proceed()
        {
            var path = "BattleSceneUI/MenuWinBase/Hall";
            var hall = _toolkit.GetUIRoot().transform.Find(path).GetComponent<Hall>();
            var ascensionTabPanel = hall.AscensionTabPanel.GetComponent<AscensionTabPanel>();
            var unitIconGrid = ascensionTabPanel.UnitIconGrid;
            var unitEids = unitIconGrid.GetUnitEids();
            var unitEs = unitEids.Select(item => Contexts.World.GetEntityWithId(item));
            var defaultPartyE = Contexts.WorldInstService.GetUserParty("Default");
            var baseUnitEid = ascensionTabPanel.GetBaseUnitEid();
            var materalUnitEids = ascensionTabPanel.GetMaterialUnitEids();
            var targetUnitID = Contexts.GetConstant<string>("TUTO_ASCENSION_UNIT");
            var targetUnitE = unitEs.Where(item => item.worldGDUnit.GDUnit.id == targetUnitID &&
                baseUnitEid != item.id.Value &&
                !materalUnitEids.Contains(item.id.Value) &&
                !item.worldConfLocked.Value &&
                !defaultPartyE.worldPartyUnitEids.Value.Contains(item.id.Value)
            ).FirstOrDefault();
            if(targetUnitE == null)
            {
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
                return;
            }
            var targetIndex = 0;
            // Finds the chosen unit's grid position. The unit came from unitEids, so a match is
            // always found; for example, eids 12, 40, 7 with the chosen unit 40 give targetIndex
            // 1.
            for(int i = 0; i < unitEids.Count(); ++i)
            {
                targetIndex = i;
                if(targetUnitE.id.Value == unitEids.ElementAt(i))
                {
                    break;
                }
            }
            // Takes the icon slot whose key equals that grid position.
            var targetSlot = unitIconGrid.GetIconSlots()
                .Where(item => item.Key == targetIndex)
                .Select(item => item.Value)
                .FirstOrDefault();

            IconPointer.Target = targetSlot.Icon.gameObject;
            IconPointer.TargetClickedEvent += (sender, args) => TriggerProceedNextTutorialSectionEvent(this, args);
            IconPointer.Activate();
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
