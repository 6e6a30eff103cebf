/*
 * Shows a scrolling set of account portraits and marks the chosen ones. Init takes the portrait
 * list, then sizes and fills the grid through the base IconGrid, which calls back into this class
 * by slot index; that slot index is also the position in the portrait list. SetSelectedPortraitIDs
 * can be called at any time afterwards and changes only the marks. CleanUp returns the grid to an
 * empty list.
 */
using System.Collections.Generic;
using System.Linq;
using Gameplay;
using UI.Icons;
using UnityEngine;

namespace UI.IconGrids
{
    /// <summary>
    /// Grid of account portraits to choose from. A tap reports the icon's index in PortraitIDs
    /// through IconClickEvent; the selected portraits show the selected mark.
    /// </summary>
    public class AccountIconGrid : IconGrid
    {
        private List<string> _portraitIDs = new List<string>();
        private HashSet<string> _selectedPortraitIDs = new HashSet<string>();

        public IconClickEvent IconClickEvent = new IconClickEvent();

        public IEnumerable<string> PortraitIDs
        {
            get { return _portraitIDs; }
        }

        public void Init(List<string> portraitIDs)
        {
            // The caller's list is kept by reference, not copied, so later changes to it show up
            // here.
            _portraitIDs = portraitIDs;
            UpdateContentSize();
            UpdateContent();
        }

        public void SetSelectedPortraitIDs(IEnumerable<string> portraitIDs)
        {
            // A new set is built from the input, so duplicate IDs collapse; only slots that exist
            // now are refreshed.
            _selectedPortraitIDs = new HashSet<string>(portraitIDs);

            foreach (var index in _iconSlots.Keys)
            {
                UpdateIcon(index);
            }
        }

        protected override Icon CreateIcon(int index, Transform newParent)
        {
            var icon = (AccountIcon) IconPool.Instance.Get("AccountIcon", newParent);
            icon.Init(_portraitIDs[index]);
            icon.TouchPanel.SetActive(true);
            // The slot key is looked up at click time, since pooled icons can move between slots.
            icon.PointerClickEvent.AddListener(eventData =>
            {
                // If the icon sits in no slot, FirstOrDefault gives 0, and index 0 is reported.
                var key = _iconSlots.Where(item => item.Value.Icon == icon)
                                    .Select(item => item.Key).FirstOrDefault();
                IconClickEvent.Invoke(key);
            });
            return icon;
        }

        protected override int GetTotalIconCount()
        {
            return _portraitIDs.Count;
        }

        protected override bool IsValidIcon(int index)
        {
            var accountIcon = _iconSlots[index].Icon as AccountIcon;
            // A slot is valid only if it holds an AccountIcon showing the portrait now at that
            // index; after Init with a new list, a slot still showing an old portrait fails this
            // check.
            return accountIcon != null && accountIcon.PortraitID == _portraitIDs[index];
        }

        protected override void UpdateIcon(int index)
        {
            var accountIcon = (AccountIcon) _iconSlots[index].Icon;
            accountIcon.SetActiveSelectedMark(_selectedPortraitIDs.Contains(_portraitIDs[index]));
        }

        public override void CleanUp()
        {
            base.CleanUp();

            // New instances are made rather than calling Clear, since _portraitIDs may be the
            // caller's own list from Init.
            _portraitIDs = new List<string>();
            _selectedPortraitIDs = new HashSet<string>();
        }
    }
}
