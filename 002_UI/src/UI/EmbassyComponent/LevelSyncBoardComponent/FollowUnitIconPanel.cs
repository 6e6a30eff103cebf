/*
 * Shows one follower slot of a region's level-sync board, as a unit icon, a plus prompt, a lock or
 * a cooldown timer. The slot is set by a region and an index, and every redraw reads the region's
 * LvSync follows list and max-slot count from the world context. Per-frame updates are turned off,
 * and the public Update runs only when SetIndex or SetRegion changes the slot, or when an outside
 * caller invokes it. Each redraw hides or shows every sub-panel in turn, and the unit icon is
 * cleaned up before any re-init.
 */
using FF;
using FENVOLIA.Backend;
using System;
using UI.Asset;
using UI.EmbassyComponent.LevelSyncBoardComponent.FollowUnitIconPanelComponent;
using UI.Icons;
using UnityEngine;
using UnityEngine.Events;
using ValuObj = FF.Types.Valu.ValuObj;

namespace UI.EmbassyComponent.LevelSyncBoardComponent
{
    public class FollowUnitIconPanel : MonoBehaviour
    {
        public UnitIcon UnitIcon;
        public GameObject PlusIconPanel;
        public AvailTimePanel AvailTimePanel;
        public GameObject LockPanel;

        public UnityEvent ClickEvent;

        /// <summary>
        /// NONE and -1 are "not set yet" markers. Update does nothing until both a region and an
        /// index have been given.
        /// </summary>
        private GameEnums.Region _region = GameEnums.Region.NONE;
        private int _index = -1;

        #region Unity Event
        private void Awake()
        {
            // Disabling the component stops Unity from calling Update each frame. The panel then
            // refreshes only through explicit calls.
            enabled = false;
        }
        #endregion

        /// <summary>
        /// Either setter triggers a full redraw once the other value is also set.
        /// </summary>
        public void SetIndex(int i)
        {
            _index = i;
            Update();
        }

        public void SetRegion(GameEnums.Region region)
        {
            _region = region;
            Update();
        }

        private void UpdateUnitIcon()
        {
            // With no LvSync, or an index past the follows list, the slot is treated as empty and
            // the icon is hidden.
            var lvSync = Contexts.World.GetEmbassyRegionEntity(_region).worldEmbassyRegionLvSync.LvSync;
            if (lvSync is null
                || lvSync.follows.Count <= _index)
            {
                CleanUpUnitIcon();
                UnitIcon.gameObject.SetActive(false);
                return;
            }

            var follow = lvSync.follows[_index];
            if (string.IsNullOrEmpty(follow.guid))
            {
                CleanUpUnitIcon();
                UnitIcon.gameObject.SetActive(false);
                return;
            }

            // The icon's level comes from the lead unit's follow level and not from the follower's
            // own level, and the synced flag comes from the follower.
            var LV = Contexts.World.GetEntityWithWorldUnitGuid(lvSync.lead);
            var entity = Contexts.World.GetEntityWithWorldUnitGuid(follow.guid);

            // Cleaning up first stops a still-initialised icon from being initialised over.
            CleanUpUnitIcon();
            UnitIcon.gameObject.SetActive(true);

            UnitIcon.Init(
                entity.worldGDUnit.GDUnit.id_s,
                (int)LV.worldUnitFollowLevel.Value,
                entity.IsUnitLevelSynced());
        }

        private void UpdateAvailTimePanel()
        {
            // The timer is shown only for an empty slot whose availTime has not yet been reached.
            if (!IsOnCooldown(_index))
            {
                AvailTimePanel.gameObject.SetActive(false);
                return;
            }

            var lvSync = Contexts.World.GetEmbassyRegionEntity(_region).worldEmbassyRegionLvSync.LvSync;
            var follow = lvSync.follows[_index];

            if (Contexts.Start.startGameTime.Value <= follow.availTime)
            {
                AvailTimePanel.gameObject.SetActive(true);
                AvailTimePanel.SetAvailTime(follow.availTime);
            }
        }

        /// <summary>
        /// A slot is on cooldown only when it is empty (no guid) and startGameTime is at or below
        /// its availTime. An occupied slot or a missing entry never counts.
        /// </summary>
        private bool IsOnCooldown(int index)
        {
            var lvSync = Contexts.World.GetEmbassyRegionEntity(_region).worldEmbassyRegionLvSync.LvSync;
            if (lvSync is null
                || lvSync.follows.Count <= index)
            {
                return false;
            }

            var follow = lvSync.follows[index];
            if (!string.IsNullOrEmpty(follow.guid))
                return false;

            if (Contexts.Start.startGameTime.Value <= follow.availTime)
                return true;

            return false;
        }

        private void CleanUpUnitIcon()
        {
            if (!UnitIcon.IsInitialized)
                return;

            UnitIcon.CleanUp();
        }

        private void UpdateLockPanel()
        {
            var lvSyncMaxSlot = Contexts.World.GetEmbassyRegionEntity(_region.ToString()).GetEmbassyRegionLvSyncMaxSlot();
            LockPanel.SetActive(_index >= lvSyncMaxSlot);
        }

        private void UpdatePlusIconPanel()
        {
            var lvSyncMaxSlot = Contexts.World.GetEmbassyRegionEntity(_region.ToString()).GetEmbassyRegionLvSyncMaxSlot();
            var locked = _index >= lvSyncMaxSlot;
            var noCooldown = !IsOnCooldown(_index);
            var lvSync = Contexts.World.GetEmbassyRegionEntity(_region).worldEmbassyRegionLvSync.LvSync;
            // A slot is occupied when the follows list reaches this index and that entry has a
            // non-empty guid.
            var occupied = !(lvSync is null)
                && lvSync.follows.Count > _index
                && !string.IsNullOrEmpty(lvSync.follows[_index].guid);

            // The plus prompt appears only on an unlocked, empty slot that is not cooling down.
            PlusIconPanel.SetActive(!locked && noCooldown && !occupied);
        }

        public void OnClick()
        {
            ClickEvent.Invoke();
        }

        public void Update()
        {
            // The sub-panels are redrawn in a fixed order: plus prompt, lock, timer, then unit
            // icon.
            if (_region == GameEnums.Region.NONE
                || _index < 0)
            {
                return;
            }

            UpdatePlusIconPanel();
            UpdateLockPanel();
            UpdateAvailTimePanel();
            UpdateUnitIcon();
        }

        protected void OnDestroy()
        {
            CleanUpUnitIcon();
        }
    }
}
