/*
 * Plays one of two animator clips depending on whether any of a set of badge entities is currently
 * lit. Start reads the clip names from the animator's controller, turns the TargetIDs strings into
 * TargetID values, subscribes to each badge entity, and then calls Refresh. Every badge callback
 * calls Refresh again, which checks all targets and plays the on clip or the off clip. OnDisable
 * and OnDestroy unsubscribe. OnEnable subscribes again, but only after Start has created the list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI.Badge
{
    public class BadgeAnim : MonoBehaviour, IWorldBadgeAnyAlertOnListener, IWorldBadgeAnyContNumListener
    {
        // 대상 객체
        public Animator anim;

        /// <summary>
        /// Both onClipName and offClipName must be clip names in the animator's controller; if
        /// either is missing, Refresh does nothing.
        /// </summary>
        public string onClipName;
        public string offClipName;

        // 반응 대상
        public List<string> TargetIDs;
        /// <summary>
        /// Stays null until Start runs. OnEnable and Clear use that null to tell that no listeners
        /// have been added yet.
        /// </summary>
        private List<TargetID> _targetIDs;

        /// <summary>
        /// Stays null when anim is unassigned. Refresh returns on a null anim before it reads this
        /// list.
        /// </summary>
        List<string> animClipNames;

        #region MonoBehaviour
        void Start()
        {
            SetClipNames();

            UpdateTargetIDs();

            Refresh();
        }

        void OnEnable()
        {
            // Before Start the list does not exist yet; Start adds the listeners then.
            if (_targetIDs == null)
                return;

            UpdateTargetIDs();

            Refresh();
        }

        /// <summary>
        /// Listeners are removed on disable and added again in OnEnable.
        /// </summary>
        void OnDisable()
        {
            Clear();
        }

        void OnDestroy()
        {
            Clear();
        }
        #endregion

        /// <summary>
        /// Unsubscribes from each target, then empties the list. The list stays non-null, so the
        /// next OnEnable rebuilds it and subscribes again.
        /// </summary>
        private void Clear()
        {
            if (_targetIDs == null)
                return;

            foreach (var v in _targetIDs)
            {
                var e = Contexts.World.GetBadgeEntity(v);

                RemoveListener(e);
            }

            _targetIDs.Clear();
        }

        private void SetClipNames()
        {
            if (anim != null)
            {
                animClipNames = new List<string>();

                // Collects every clip in the runtime controller, not only the clips of the current
                // state.
                foreach (var v in anim.runtimeAnimatorController.animationClips)
                {
                    animClipNames.Add(v.name);
                }
            }
        }

        private void UpdateTargetIDs()
        {
            // Rebuilt from scratch on each call. Blank entries are skipped and the rest are
            // trimmed, so " A " and "A" give the same ID.
            _targetIDs = new List<TargetID>();

            foreach (var tID in TargetIDs)
            {
                if (string.IsNullOrWhiteSpace(tID))
                    continue;

                var trimTID = tID.Trim();

                var targetID = new TargetID(trimTID);
                var baE = Contexts.World.GetBadgeEntity(targetID);
                AddListener(baE);
                _targetIDs.Add(targetID);
            }
        }

        /// <summary>
        /// Subscribes for only one kind of value: alert-on if the entity has it, otherwise the
        /// count, otherwise nothing. This matches the order in which Refresh reads the values.
        /// </summary>
        private void AddListener(WorldEntity baE)
        {
            if (baE.hasWorldBadgeAlertOn)
            {
                baE.AddWorldBadgeAnyAlertOnListener(this);
                return;
            }

            if (baE.hasWorldBadgeContNum)
            {
                baE.AddWorldBadgeAnyContNumListener(this);
                return;
            }
        }

        /// <summary>
        /// Chooses what to remove by the listener components on the entity, not by its value
        /// components.
        /// </summary>
        private void RemoveListener(WorldEntity baE)
        {
            if (baE.hasWorldBadgeAnyAlertOnListener)
            {
                baE.RemoveWorldBadgeAnyAlertOnListener(this, true);
                return;
            }

            if (baE.hasWorldBadgeAnyContNumListener)
            {
                baE.RemoveWorldBadgeAnyContNumListener(this, true);
                return;
            }
        }

        private void Refresh()
        {
            if (anim == null)
                return;

            if (animClipNames.Contains(onClipName) == false || animClipNames.Contains(offClipName) == false)
                return;

            bool isOn = false;

            // Stops at the first lit target. For example, a target with count 0 followed by one
            // with alert on true gives the on clip.
            foreach (var _targetID in _targetIDs)
            {
                var baE = Contexts.World.GetBadgeEntity(_targetID);

                if (baE.hasWorldBadgeAlertOn)
                {
                    if (baE.worldBadgeAlertOn.Value == false)
                        continue;

                    isOn = true;
                    break;
                }
                else if (baE.hasWorldBadgeContNum)
                {
                    if (baE.worldBadgeContNum.Value <= 0)
                        continue;

                    isOn = true;
                    break;
                }
            }

            if (isOn)
            {
                // Layer -1 with normalized time 0 restarts the chosen clip from its beginning on
                // every refresh, even if it is already playing.
                anim.Play(onClipName, -1, 0);
            }
            else
            {
                anim.Play(offClipName, -1, 0);
            }
        }

        public void OnWorldBadgeAnyAlertOn(WorldEntity entity, bool value)
        {
            // The value argument is ignored; Refresh reads every target again.
            Refresh();
        }

        public void OnWorldBadgeAnyContNum(WorldEntity entity, int value)
        {
            Refresh();
        }
    }
}
