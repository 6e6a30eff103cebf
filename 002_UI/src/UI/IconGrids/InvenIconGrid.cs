/*
 * Shows a grid of icons, one per IconInfo in the list. Every icon must implement IIconHaving, and
 * the grid throws if one does not. Init stores the infos, installs a no-op click handler and
 * creates a world entity that listens for inventory item count changes. On any such change, every
 * slot that has been created is updated. Each update refreshes the icon's badge and adds its IDs
 * to _badgeIDsToTurnOff. RemoveBadge sends those IDs to the world to unset their new-added flags
 * and then empties the set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FF;
using FF.Types;
using GameEnums;
using UI.IconInfos;
using UI.Icons;
using UI.IconSlots;
using UnityEngine.EventSystems;

namespace UI.IconGrids
{
    public class InvenIconGrid : IconGrid, IWorldInvenAnyItemCountListener
    {
        public System.Action<PointerEventData, int> IconClickEventHandler;

        /// <summary>
        /// This entity exists only to host the inventory listener. OnDestroy removes the listener
        /// and destroys the entity; both calls are skipped if Init never ran.
        /// </summary>
        private WorldEntity _addListenerE;

        /// <summary>
        /// Collects the item, gear and relic IDs of the icons shown until RemoveBadge flushes them.
        /// </summary>
        private readonly BadgeIDsToTurnOff _badgeIDsToTurnOff = new BadgeIDsToTurnOff();

        protected List<IconInfo> _iconInfos = new List<IconInfo>();

        public IEnumerable<IconInfo> GetIconInfos()
        {
            return _iconInfos;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            _addListenerE?.RemoveWorldInvenAnyItemCountListener(this);
            _addListenerE?.Destroy();
        }

        public void Init(List<IconInfo> iconInfos)
        {
            SetIconInfos(iconInfos);
            // A do-nothing default lets the click lambda in CreateIcon invoke the handler without
            // a null check. The field is public, so it can be replaced after Init.
            IconClickEventHandler = (_, __) => { };
            _addListenerE = Contexts.World.CreateEntity();
            _addListenerE.AddWorldInvenAnyItemCountListener(this);
        }

        public void SetIconInfos(List<IconInfo> iconInfos)
        {
            // The caller's list is kept by reference, not copied.
            _iconInfos = iconInfos;
            UpdateContentSize();
            UpdateContent();
        }

        public void UpdateIconOne(int index)
        {
            UpdateIcon(index);
        }

        public void UpdateIconAll()
        {
            for (var index = 0; index < _iconInfos.Count; index++)
            {
                // Only indexes that already have a slot hold an icon to update.
                if (_iconSlots.ContainsKey(index))
                {
                    UpdateIcon(index);
                }
            }
        }

        protected override Icon CreateIcon(int index, UnityEngine.Transform newParent)
        {
            var icon = IconPool.Instance.Get(_iconInfos[index].GetIconType(), newParent);
            var having = icon as IIconHaving;
            if (having == null)
            {
                throw new Exception($"IconType {_iconInfos[index].GetIconType()} is NOT {typeof(IIconHaving)}");
            }

            having.InitWithIconInfo(_iconInfos[index]);
            icon.TouchPanel.SetActive(true);
            // The index is captured when the icon is created, so the handler receives that slot's
            // index.
            icon.PointerClickEvent.AddListener(eventData => { IconClickEventHandler(eventData, index); });
            return icon;
        }

        protected override int GetTotalIconCount()
        {
            return _iconInfos.Count;
        }

        protected override bool IsValidIcon(int index)
        {
            var having = _iconSlots[index].Icon as IIconHaving;
            if (having == null)
            {
                throw new Exception($"IconType {_iconInfos[index].GetIconType()} is NOT {typeof(IIconHaving)}");
            }

            var iconInfo = _iconInfos[index];
            // Validity is left to the icon, which compares itself against the info at the same
            // index.
            return having.IsIconFor(iconInfo);
        }

        protected override void UpdateIcon(int index)
        {
            var having = _iconSlots[index].Icon as IIconHaving;
            if (having == null)
            {
                throw new Exception($"IconType {_iconInfos[index].GetIconType()} is NOT {typeof(IIconHaving)}");
            }

            var iconInfo = _iconInfos[index];
            having.UpdateBadgeForHaving(iconInfo);
            // Updating has a side effect: it queues this icon's IDs for the next RemoveBadge.
            having.AddIDToBadgeList(_badgeIDsToTurnOff);
        }
        
        public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
        {
            foreach (var index in _iconSlots.Keys)
                UpdateIcon(index);
        }

        public void RemoveBadge()
        {
            // Relic and gear IDs are converted to strings before being passed. Item IDs are passed
            // as they are.
            var crIDs = _badgeIDsToTurnOff.crIDs.Select(kColdRelicIDObj => kColdRelicIDObj.ToString()).ToList();
            var cgIDs = _badgeIDsToTurnOff.cgIDs.Select(kColdGearIDObj => kColdGearIDObj.ToString()).ToList();
            Contexts.World.UnsetNewAddedForInvenItems(_badgeIDsToTurnOff.itemIDs.ToList(), cgIDs, crIDs);
            // All three lists are cleared after the world call, so a second RemoveBadge does not
            // resend the same IDs.
            _badgeIDsToTurnOff.itemIDs.Clear();
            _badgeIDsToTurnOff.cgIDs.Clear();
            _badgeIDsToTurnOff.crIDs.Clear();
        }
    }
}
