/*
 * Shows world unit entities as UnitIcons, one per entity id in _unitEids. Several sets of ids
 * (badged, inactive, member, selected, selectable), plus one specially selected id where −1 means
 * none, drive the marks on each icon. Each setter replaces its whole set and calls UpdateIcon on
 * every slot created so far, so the marks change right away. Clicks and holds are forwarded with
 * the slot index, found by matching icon instance IDs. CleanUp resets all state and removes the
 * event listeners.
 */
using System.Collections.Generic;
using System.Linq;
using FF;
using FF.Types;
using GameData.JsonObject;
using UI.Icons;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Gameplay;

namespace UI.IconGrids
{
    public class UnitIconGrid : IconGrid
    {
        /// <summary>
        /// Set by Init and reset by CleanUp.
        /// </summary>
        private bool _isInitialized;

        protected List<int> _unitEids = new List<int>();

        protected HashSet<int> _badgedUnitEids = new HashSet<int>();

        protected HashSet<int> _inactiveUnitEids = new HashSet<int>();

        protected HashSet<int> _selectableUnitEids = new HashSet<int>();

        protected HashSet<int> _selectedUnitEids = new HashSet<int>();

        /// <summary>
        /// −1 is the "none" value that UnsetSpeciallySelectedUnitEid writes back.
        /// </summary>
        protected int _speciallySelectedUnitEid = -1;

        protected HashSet<int> _memberUnitEids = new HashSet<int>();

        public IconClickEvent IconClickEvent;

        public void Init()
        {
            _isInitialized = true;
        }

        /// <summary>
        /// Marks the grid initialised, then loads the ids and builds the content.
        /// </summary>
        public void Init(List<int> unitEids)
        {
            Init();
            
            SetUnitEids(unitEids);
        }

        public IEnumerable<int> GetUnitEids()
        {
            return _unitEids;
        }

        public Icon GetIcon(int index)
        {
            if (_iconSlots.ContainsKey(index))
            {
                return _iconSlots[index].Icon;
            }

            return null;
        }

        public void SetUnitEids(List<int> unitEids)
        {
            // Kept by reference, not copied.
            _unitEids = unitEids;

            UpdateContentSize();
            var localPosition = RectTransform.localPosition;
            // After resizing, the grid's local y goes back to 0 and x and z are kept, before the
            // content is rebuilt.
            RectTransform.localPosition = new UnityEngine.Vector3(localPosition.x, 0, localPosition.z);
            UpdateContent();
        }

        public void SetBadgedUnitEids(IEnumerable<int> unitEids)
        {
            // A new set is built from the sequence, so duplicates collapse and later changes to
            // the caller's collection are not seen.
            _badgedUnitEids = new HashSet<int>(unitEids);

            foreach (var index in _iconSlots.Keys)
            {
                UpdateIcon(index);
            }
        }

        public void SetInactiveUnitEids(IEnumerable<int> unitEids)
        {
            _inactiveUnitEids = new HashSet<int>(unitEids);

            foreach (var index in _iconSlots.Keys)
            {
                UpdateIcon(index);
            }
        }

        public void SetSelectedUnitEids(IEnumerable<int> unitEids)
        {
            _selectedUnitEids = new HashSet<int>(unitEids);

            foreach (var index in _iconSlots.Keys)
            {
                UpdateIcon(index);
            }
        }

        public void UnsetSpeciallySelectedUnitEid()
        {
            SetSpeciallySelectedUnitEid(-1);
        }

        public void SetSpeciallySelectedUnitEid(int unitEid)
        {
            _speciallySelectedUnitEid = unitEid;

            foreach (var index in _iconSlots.Keys)
            {
                UpdateIcon(index);
            }
        }

        public void SetSelectableUnitEids(IEnumerable<int> unitEids)
        {
            _selectableUnitEids = new HashSet<int>(unitEids);

            foreach (var index in _iconSlots.Keys)
            {
                UpdateIcon(index);
            }
        }

        public void SetMemberUnitEids(IEnumerable<int> unitEids)
        {
            _memberUnitEids = new HashSet<int>(unitEids);

            foreach (var index in _iconSlots.Keys)
            {
                UpdateIcon(index);
            }
        }

        protected override Icon CreateIcon(int index, UnityEngine.Transform newParent)
        {
            var unitEid = _unitEids[index];
            var icon    = (UnitIcon) IconPool.Instance.Get("UnitIcon", newParent);
            var entity  = Contexts.World.GetEntityWithId(unitEid);
            // If no entity has this id, the icon is not initialised here, and IsValidIcon will
            // report it invalid.
            if (entity != null)
            {
                var unit    = entity.worldGDUnit.GDUnit;
                icon.Init(unit.id_s, (int)entity.worldUnitFollowLevel.Value, entity.IsUnitLevelSynced());
            }
            // Hold events are enabled or disabled according to the grid's current flag.
            icon.SetActiveHoldEventTrigger(_isIconHoldEventTriggerEnabled);

            icon.PointerClickEvent.AddListener(eventData =>
            {
                // The slot is found at click time by instance ID. If no slot holds this icon,
                // FirstOrDefault gives 0 and the event reports index 0.
                var key = _iconSlots.Where(item => item.Value.Icon.GetInstanceID().Equals(icon.GetInstanceID()))
                                    .Select(item => item.Key).FirstOrDefault();
                IconClickEvent.Invoke(key);
            });

            icon.HoldEvent.AddListener(eventData =>
            {
                var key = _iconSlots.Where(item => item.Value.Icon.GetInstanceID().Equals(icon.GetInstanceID()))
                                    .Select(item => item.Key).FirstOrDefault();
                // Same lookup as the click handler; the pointer data is passed along with the
                // index.
                IconHoldEvent.Invoke(key, eventData);
            });
            
            return icon;
        }

        protected override int GetTotalIconCount()
        {
            return _unitEids.Count;
        }

        protected override bool IsValidIcon(int index)
        {
            var unitIcon = (UnitIcon) _iconSlots[index].Icon;
            var unitEid  = _unitEids[index];
            // An icon is valid only if the entity still exists and both its level (as an int) and
            // its unit ID match the icon.
            var entity   = Contexts.World.GetEntityWithId(unitEid);
            if (entity == null)
            {
                return false;
            }

            if (unitIcon.Level.Equals((int)entity.worldUnitFollowLevel.Value) == false)
            {
                return false;
            }

            var unit = entity.worldGDUnit.GDUnit;
            if (unitIcon.UnitID.Equals(unit.id_s) == false)
            {
                return false;
            }

            return true;
        }

        protected override void UpdateIcon(int index)
        {
            var unitIcon = _iconSlots[index].Icon as UnitIcon;
            var unitEid  = _unitEids[index];
            unitIcon.SetBadgeAlert(_badgedUnitEids.Contains(unitEid));
            unitIcon.SetActiveInactiveMark(_inactiveUnitEids.Contains(unitEid));
            unitIcon.SetActiveMemberMark(_memberUnitEids.Contains(unitEid));
            unitIcon.SetActiveSelectedMark(_selectedUnitEids.Contains(unitEid));
            // Only the single matching eid gets the special mark; with −1 set, no normal eid
            // matches.
            unitIcon.SetActiveSpeciallySelectedMark(_speciallySelectedUnitEid == unitEid);
            // Each mark is recomputed from its own set, so one icon can show several marks at
            // once.
            unitIcon.SetActiveSelectableAnimation(_selectableUnitEids.Contains(unitEid));
            
        }

        public override void CleanUp()
        {
            base.CleanUp();

            _isInitialized = false;

            _unitEids = new List<int>();

            _badgedUnitEids = new HashSet<int>();

            _inactiveUnitEids = new HashSet<int>();

            _selectableUnitEids = new HashSet<int>();

            _selectedUnitEids = new HashSet<int>();

            _memberUnitEids = new HashSet<int>();
            
            // Only listeners registered on the grid's two events are removed. Listeners that
            // CreateIcon added to individual icons are not touched here.
            IconClickEvent.RemoveAllListeners();
            IconHoldEvent.RemoveAllListeners();
        }
    }
}
