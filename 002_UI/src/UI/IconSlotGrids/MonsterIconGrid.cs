/*
 * Shows monsters, each given by a UnitInfo's id and level, as pooled MonsterIcons in the base
 * IconGrid. Init stores the list and refreshes the grid, and CleanUp drops the list. Clicking an
 * icon looks the unit up in game data at that moment and opens a monster tooltip at the pointer's
 * position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UI.Asset;
using UI.Icons;
using FF;
using static FF.Res.GroupSpawnBase;

namespace UI.IconSlotGrids
{
    public class MonsterIconGrid : UI.IconGrids.IconGrid
    {
        public List<UnitInfo> UnitInfos { get; protected set; }

        protected override UI.Icons.Icon CreateIcon(int index, Transform newParent)
        {
            // Icons come from IconPool under the "MonsterIcon" key. The click listener is attached
            // each time an icon is created here.
            var icon = (MonsterIcon)IconPool.Instance.Get("MonsterIcon", newParent, false);

            var unitInfo = UnitInfos[index];
            icon.Init(unitInfo.UnitID, unitInfo.Level);
            icon.PointerClickEvent.AddListener(
                (eventData) =>
                {
                    var unit = Contexts.GameData.GetUnit(unitInfo.UnitID);
                    FF.UIOpener.OpenTextTooltipByMonster(eventData.position, unit);
                }
            );

            return icon;
        }

        protected override int GetTotalIconCount()
        {
            // A null list gives 0 icons, so the grid can refresh before Init or after CleanUp.
            return UnitInfos != null ? UnitInfos.Count : 0;
        }

        protected override bool IsValidIcon(int index)
        {
            var monsterIcon = _iconSlots[index].Icon as MonsterIcon;
            var unitInfo = UnitInfos[index];
            // A slot is valid only when both the unit id and the level match its UnitInfo.
            return monsterIcon.UnitID == unitInfo.UnitID && monsterIcon.Level == unitInfo.Level;
        }

        protected override void UpdateIcon(int index)
        {
            var monsterIcon = _iconSlots[index].Icon as MonsterIcon;
            var unitInfo = UnitInfos[index];

            // Only the fields that differ are pushed to the icon. An icon that already matches is
            // left untouched.
            if (monsterIcon.UnitID.Equals(unitInfo.UnitID) == false)
            {
                monsterIcon.SetUnitID(unitInfo.UnitID);
            }

            if (monsterIcon.Level != unitInfo.Level)
            {
                monsterIcon.SetLevel(unitInfo.Level);
            }
        }

        public void Init(List<UnitInfo> unitInfos)
        {
            UnitInfos = unitInfos;
            UpdateContentSize();
            UpdateContent();
        }

        public override void CleanUp()
        {
            base.CleanUp();
            UnitInfos = null;
        }
    }
}
