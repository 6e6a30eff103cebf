using System;
using System.Collections.Generic;
using System.Linq;
using FF.Types;
using UI.Icons;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI.IconGrids
{
    /// <summary>
    /// Grid of the cold relics (depot relics) the player can mount, in the order given to Init.
    /// A tap reports the icon's index through IconClickEventHandler; the selected ones show the
    /// selected mark.
    /// </summary>
    public class ColdRelicIconGrid : IconGrid
    {
        public Action<PointerEventData, int> IconClickEventHandler;

        private List<string> _coldRelicIDs = new List<string>();
        private HashSet<string> _selectedColdRelicIDs = new HashSet<string>();

        public void Init(List<string> coldRelicIDs)
        {
            _coldRelicIDs = coldRelicIDs;
            // Starts with a no-op so the icons' listeners can call it before a caller assigns one.
            IconClickEventHandler = (_, __) => { };
            UpdateContentSize();
            UpdateContent();
        }

        public IEnumerable<string> GetColdRelicIDs()
        {
            return _coldRelicIDs;
        }

        public void SetSelectedColdRelicIDs(IEnumerable<string> coldRelicIDs)
        {
            _selectedColdRelicIDs = new HashSet<string>(coldRelicIDs);

            foreach (var index in _iconSlots.Keys)
            {
                UpdateIcon(index);
            }
        }

        protected override Icon CreateIcon(int index, Transform newParent)
        {
            var icon = (ColdRelicIcon) IconPool.Instance.Get("ColdRelicIcon", newParent);
            icon.InitWithColdRelic(ColdRelicID.ParseColdRelicID(_coldRelicIDs[index]), GetCount(_coldRelicIDs[index]));
            icon.TouchPanel.SetActive(true);
            // The slot key is looked up at click time, since pooled icons can move between slots.
            icon.PointerClickEvent.AddListener(eventData =>
            {
                var key = _iconSlots.Where(item => item.Value.Icon == icon)
                                    .Select(item => item.Key).FirstOrDefault();
                IconClickEventHandler(eventData, key);
            });
            return icon;
        }

        private static int GetCount(string coldRelicID)
        {
            var entity = Contexts.World.GetEntityWithWorldDepotColdRelicID(coldRelicID);
            return entity != null && entity.hasWorldDepotColdRelicCount ? entity.worldDepotColdRelicCount.Value : 0;
        }

        protected override int GetTotalIconCount()
        {
            return _coldRelicIDs.Count;
        }

        protected override bool IsValidIcon(int index)
        {
            var coldRelicIcon = _iconSlots[index].Icon as ColdRelicIcon;
            return coldRelicIcon != null
                && (string) coldRelicIcon.ColdRelicID == _coldRelicIDs[index]
                && coldRelicIcon.Count == GetCount(_coldRelicIDs[index]);
        }

        protected override void UpdateIcon(int index)
        {
            var coldRelicIcon = (ColdRelicIcon) _iconSlots[index].Icon;
            coldRelicIcon.SetActiveSelectedMark(_selectedColdRelicIDs.Contains(_coldRelicIDs[index]));
        }

        public override void CleanUp()
        {
            base.CleanUp();

            _coldRelicIDs = new List<string>();
            _selectedColdRelicIDs = new HashSet<string>();
        }
    }
}
