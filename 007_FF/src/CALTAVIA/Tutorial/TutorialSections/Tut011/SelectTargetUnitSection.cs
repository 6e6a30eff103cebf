/*
 * Points the player at a unit to decompose in the hall's decomposition tab and picks the follow-up
 * section from that unit's state. Among grid units that match the DEFAULT_UNIT_1 constant, sorted
 * newest first, it prefers the newest one outside the Default party and falls back to the newest
 * overall. The pointer targets that unit's icon slot and advances on click. The next section is
 * index 1 when the unit is in the Default party, index 2 when it is locked, and index 0 otherwise.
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

namespace CALTAVIA.Tutorial.TutorialSections.Tut011
{
    public class SelectTargetUnitSection : TutorialSection
    {
        public IconPointer IconPointer;
        private TutorialSection _nextTutorialSection;

        public override void Proceed()
        {
            var path = "BattleSceneUI/MenuWinBase/Hall";
            var hall = _toolkit.GetUIRoot().transform.Find(path).GetComponent<Hall>();
            var decompositionTabPanel = hall.DecompositionTabPanel.GetComponent<DecompositionTabPanel>();
            var unitIconGrid = decompositionTabPanel.UnitIconGrid;
            var unitEids = unitIconGrid.GetUnitEids();
            var unitEs = unitEids.Select(item => Contexts.World.GetEntityWithId(item));
            var targetUnitID = Contexts.GetConstant<string>("DEFAULT_UNIT_1");
            var createDateOrderUnitEs = unitEs.Where(item => item.worldGDUnit.GDUnit.id == targetUnitID).OrderByDescending(item => item.worldCreateDate.Value);
            // Fallback that is kept when every matching unit is in the Default party.
            var targetUnitE = createDateOrderUnitEs.FirstOrDefault();
            var defaultPartyE = Contexts.WorldInstService.GetUserParty("Default");
            // Example: with copies A (newest, in the party) and B (older, not in the party), B is
            // picked; if both are in the party, A stays.
            foreach(var item in createDateOrderUnitEs)
            {
                if(!defaultPartyE.worldPartyUnitEids.Value.Contains(item.id.Value))
                {
                    targetUnitE = item;
                    break;
                }
            }
            var targetIndex = 0;
            for(int i = 0; i < unitEids.Count(); ++i)
            {
                targetIndex = i;
                if(targetUnitE.id.Value == unitEids.ElementAt(i))
                {
                    break;
                }
            }
            var targetSlot = unitIconGrid.GetIconSlots()
                .Where(item => item.Key == targetIndex)
                .Select(item => item.Value)
                .FirstOrDefault();

            IconPointer.Target = targetSlot.Icon.gameObject;
            IconPointer.TargetClickedEvent += (sender, args) => TriggerProceedNextTutorialSectionEvent(this, args);
            IconPointer.Activate();

            // Party membership is checked before the lock, so a unit that is both in the party and
            // locked leads to index 1.
            _nextTutorialSection = NextTutorialSections[0];
            if(defaultPartyE.worldPartyUnitEids.Value.Contains(targetUnitE.id.Value))
            {
                _nextTutorialSection = NextTutorialSections[1];
            }
            else if(targetUnitE.worldConfLocked.Value)
            {
                _nextTutorialSection = NextTutorialSections[2];
            }
        }

        protected override TutorialSection GetNextTutorialSection() => _nextTutorialSection;
    }
}
