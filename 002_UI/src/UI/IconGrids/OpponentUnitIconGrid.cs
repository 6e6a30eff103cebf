using System.Collections.Generic;
using FF;
using static FF.Res.GroupSpawnBase;
using UI.Icons;
using UI.IconSlots;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI.IconGrids
{
    public class OpponentUnitIconGrid : IconGrid
    {
        /// <summary>
        /// Null until Init and again after CleanUp; GetTotalIconCount treats null as zero icons.
        /// </summary>
        public List<UnitInfo> UnitInfos { get; protected set; }

        public int UnitLevel { get; protected set; }

        protected override Icon CreateIcon(int index, Transform newParent)
        {
            // The pooled icon is cast directly, so "UnitIcon" must give a UnitIcon.
            var icon     = (UnitIcon) IconPool.Instance.Get("UnitIcon", newParent);
            var unitInfo = UnitInfos[index];
            icon.Init(unitInfo.UnitID, unitInfo.Level, false);
            icon.PointerClickEvent.AddListener(
                                               eventData =>
                                               {
                                                   // The unit is looked up at click time, not when the
                                                   // icon is created.
                                                   var unit = Contexts.GameData.GetUnit(unitInfo.UnitID);
                                                   UIOpener.OpenTextTooltipByUnit(eventData.position, unit);
                                               });
            return icon;
        }

        protected override int GetTotalIconCount()
        {
            return UnitInfos?.Count ?? 0;
        }

        protected override bool IsValidIcon(int index)
        {
            var unitIcon = (UnitIcon) _iconSlots[index].Icon;
            var unitInfo = UnitInfos[index];
            return unitIcon.UnitID.Equals(unitInfo.UnitID) && unitIcon.Level == unitInfo.Level;
        }

        protected override void UpdateIcon(int index)
        {
            var unitIcon = (UnitIcon) _iconSlots[index].Icon;
            var unitInfo = UnitInfos[index];
            // Only changed fields are set, so a reused icon is not reinitialised needlessly.
            if (!unitIcon.UnitID.Equals(unitInfo.UnitID))
            {
                unitIcon.SetUnitID(unitInfo.UnitID);
            }
            
            if (unitIcon.Level != unitInfo.Level)
            {
                unitIcon.SetLevel(unitInfo.Level);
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
