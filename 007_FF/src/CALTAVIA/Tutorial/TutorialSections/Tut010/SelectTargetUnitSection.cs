/*
 * Points the player at the unit to ascend in the hall's ascension tab. Proceed reads the unit IDs
 * shown in the grid, keeps the units whose game-data ID equals the TUTO_ASCENSION_UNIT constant,
 * and takes the one with the earliest creation date. That unit's grid position selects the icon
 * slot by key. When a slot is found, the pointer targets its icon and the section advances on
 * click; otherwise nothing is set up. The log lines report whether each looked-up object is null.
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
    public class SelectTargetUnitSection : TutorialSection
    {
        public IconPointer IconPointer;

        public override void Proceed()
        {
            Debug.Log("进入SelectTargetUnitSection 得 Proceed 方法 ---------------");
            var path = "BattleSceneUI/MenuWinBase/Hall";
            var go = _toolkit.GetUIRoot().transform.Find(path);
            Debug.Log("go是否为空 ******* " + (go == null));
            var hall = go.GetComponent<Hall>();
            Debug.Log("获取hall是否为空 ******* " + (hall == null));
            var ascensionTabPanel = hall.AscensionTabPanel.GetComponent<AscensionTabPanel>();
            Debug.Log("获取ascensionTabPanel是否为空 ******* " + (ascensionTabPanel == null));
            var unitIconGrid = ascensionTabPanel.UnitIconGrid;
            Debug.Log("获取unitIconGrid是否为空 ******* " + (unitIconGrid == null));
            var unitEids = unitIconGrid.GetUnitEids();
            Debug.Log("获取unitEids是否为空 ******* " + (unitEids == null));
            var unitEs = unitEids.Select(item => Contexts.World.GetEntityWithId(item));
            Debug.Log("获取unitEs是否为空 ******* " + (unitEs == null));
            var targetUnitID = Contexts.GetConstant<string>("TUTO_ASCENSION_UNIT");
            Debug.Log("获取targetUnitID是否为空 ******* " + (targetUnitID == null));
            // Sorting by creation date in ascending order means the oldest copy is chosen; for
            // example, copies created on days 3 and 1 pick the day-1 copy.
            var targetUnitE = unitEs.Where(item => item.worldGDUnit.GDUnit.id == targetUnitID).OrderBy(item => item.worldCreateDate.Value).FirstOrDefault();
            Debug.Log("获取targetUnitE是否为空 ******* " + (targetUnitE == null));
            var targetIndex = 0;
            // Walks the grid order until it reaches the chosen unit, so targetIndex ends on the
            // index of the match.
            for (int i = 0; i < unitEids.Count(); ++i)
            {
                targetIndex = i;
                if (targetUnitE.id.Value == unitEids.ElementAt(i))
                {
                    break;
                }
            }
            var tempSlot = unitIconGrid.GetIconSlots();
            Debug.Log("获取tempSlot是否为空 ******* " + (tempSlot == null));
            var targetSlot = tempSlot.Where(item => item.Key == targetIndex)
                .Select(item => item.Value)
                .FirstOrDefault();
            // Unity's bool test on the slot object, which is false when no slot had that key.
            if (targetSlot)
            {
                Debug.Log("获取targetSlot是否为空 ******* " + (targetSlot == null));
                IconPointer.Target = targetSlot.Icon.gameObject;
                Debug.Log("获取targetSlot.Icon是否为空 ******* " + (targetSlot.Icon == null));
                IconPointer.TargetClickedEvent += (sender, args) => TriggerProceedNextTutorialSectionEvent(this, args);
                IconPointer.Activate();
            }
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.FirstOrDefault();
        }
    }
}
