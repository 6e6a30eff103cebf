using System;
using System.Collections.Generic;
using System.Linq;
using FF.Types;
using Gameplay;
using GameEnums;
using UI.Icons;

namespace UI.IconGrids
{
    /// <summary>
    /// Value grid that adds a region point panel per icon, matched to icons by index.
    /// </summary>
    public class ValuIconGridWithRegionPoint : ValuIconGrid
    {
        protected List<(Region, int)> _regionPoints = new List<(Region, int)>();

        public void SetRegionPoints(List<(Region, int)> value)
        {
            _regionPoints = value;

            foreach (var index in _iconSlots.Keys)
            {
                UpdateIcon(index);
            }
        }

        protected override void UpdateIcon(int index)
        {
            base.UpdateIcon(index);

            var icon = _iconSlots[index].Icon;
            // Indexes without an entry, or with Center and 0, hide the panel.
            if (index < _regionPoints.Count())
            {
                var data = _regionPoints[index];
                if (data.Item1 != Region.Center || data.Item2 != 0)
                {
                    var (region, point) = _regionPoints[index];
                    icon.SetActiveRegionPointPanel(true, region, point);
                    return;
                }
            }
            // 출력할 정보가 없는 경우
            icon.SetActiveRegionPointPanel(false, Region.NONE, 0);
        }
        
        public override void CleanUp()
        {
            base.CleanUp();

            _regionPoints = new List<(Region, int)>();
        }
    }
}
