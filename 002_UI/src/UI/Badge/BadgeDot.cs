/*
 * Shows a badge marker whose number is the total of several badge entities. Start applies the view
 * type, parses the target IDs, and subscribes to each entity: alert-on entities get one listener,
 * count entities get a count listener and a defer listener. Each callback recomputes the total
 * with UpdateBadge, and SetContNum then shows Content only when the total is above zero and writes
 * the number into the Number text. In Manual mode the automatic total is skipped, and SetManualOn
 * or SetManualNum drive the display instead. SetTempUpdateDisabled pauses callback refreshes and
 * recomputes once when they are resumed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Badge
{
    [DisallowMultipleComponent]
    public class BadgeDot : MonoBehaviour, IWorldBadgeAnyAlertOnListener, IWorldBadgeAnyContNumListener, IWorldBadgeAnyContDeferListener
    {
        /// <summary>
        /// Starts empty so that OnDestroy can run before Start without a null list.
        /// </summary>
        private List<TargetID> _targetIDs = new List<TargetID>();

        [SerializeField]
        private ViewType viewType;

        public List<string> TargetIDs;

        /// <summary>
        /// When true, UpdateBadge only clears TargetIDsAutoOn and leaves the display alone. Only
        /// the SetManual methods change what is shown.
        /// </summary>
        public bool Manual = false;

        /// <summary>
        /// Content is shown or hidden by the total. Number must carry a Text component, because
        /// SetContNum reads it with GetComponent.
        /// </summary>
        public GameObject Content;
        public GameObject TypeAlert;
        public GameObject TypeNumber;
        public GameObject TypeNew;
        public GameObject Number;

        public ViewType ViewType
        {
            get => viewType;
        }

        [SerializeField]
        public List<BadgeDotTargetStatus> TargetIDsAutoOn = new List<BadgeDotTargetStatus>();
        /// <summary>
        /// 잠시 업데이트를 정지하고 싶을때 사용, 주로 애니메이션 시 발생하는 간헐적인 경우
        /// </summary>
        public bool IsTempUpdateDisabled { get; protected set; } = false;

        private void Start()
        {
            SetViewType(ViewType);

            UpdateTargetIDs();

            foreach (var _targetID in _targetIDs)
            {
                var baE = Contexts.World.GetBadgeEntity(_targetID);
                LinkBadgeEntity(baE);
            }

            UpdateBadge();
        }

        /// <summary>
        /// Makes exactly one of the three type objects active. Any that are unassigned are skipped.
        /// </summary>
        public void SetViewType(ViewType viewT)
        {
            this.viewType = viewT;

            if (TypeAlert)
            {
                TypeAlert.SetActive(viewType == ViewType.Alert);
            }

            if (TypeNumber)
            {
                TypeNumber.SetActive(viewType == ViewType.Number);
            }

            if (TypeNew)
            {
                TypeNew.SetActive(viewType == ViewType.New);
            }
        }

        /// <summary>
        /// The duplicate check compares the raw string. Only the new entity is linked here, because
        /// the entities already in the list were linked in Start.
        /// </summary>
        public void AddTargetID(string targetID)
        {
            if (TargetIDs.Contains(targetID))
                return;
            
            TargetIDs.Add(targetID);
            UpdateTargetIDs();

            var baE = Contexts.World.GetBadgeEntity(new TargetID(targetID));
            LinkBadgeEntity(baE);
            UpdateBadge();
        }

        /// <summary>
        /// Count entities lose both their count listener and their defer listener, which mirrors
        /// LinkBadgeEntity.
        /// </summary>
        public void OnDestroy()
        {
            foreach (var _targetID in _targetIDs)
            {
                var baE = Contexts.World.GetBadgeEntity(_targetID);
                if (baE.hasWorldBadgeAnyAlertOnListener)
                {
                    baE.RemoveWorldBadgeAnyAlertOnListener(this, true);
                    continue;
                }
                if (baE.hasWorldBadgeAnyContNumListener)
                {
                    baE.RemoveWorldBadgeAnyContNumListener(this, true);
                    baE.RemoveWorldBadgeAnyContDeferListener(this, true);
                    continue;
                }
            }
        }

        private void UpdateTargetIDs()
        {
            _targetIDs = new List<TargetID>();
            foreach (var tID in TargetIDs)
            {
                if (string.IsNullOrWhiteSpace(tID))
                    continue;

                var trimTID = tID.Trim();

                _targetIDs.Add(new TargetID(trimTID));
            }
        }

        /// <summary>
        /// Count entities also need the defer listener, because UpdateBadge reads
        /// worldBadgeContDefer and a change to it must trigger a recount.
        /// </summary>
        private void LinkBadgeEntity(WorldEntity baE)
        {
            if (baE.hasWorldBadgeAlertOn)
            {
                baE.AddWorldBadgeAnyAlertOnListener(this);
                return;
            }

            if (baE.hasWorldBadgeContNum)
            {
                baE.AddWorldBadgeAnyContNumListener(this);
                baE.AddWorldBadgeAnyContDeferListener(this);
                return;
            }
        }

        public void SetManualOn(bool visible) {
            if(Manual == false) return ;
            // Turns the bool into 1 or 0 so that visibility follows the same rule as any count
            // above zero.
            var num = visible == true ? 1 : 0 ;
            SetContNum(num);
        }
        public void SetManualNum(int num) {
            if(Manual == false) return ;

            SetContNum(num);
        }

        private void SetContNum(int contNum) {
            // A zero or negative total hides Content, but the Number text is still written, for
            // example "0".
            var bShow = contNum > 0;
            if (Content != null)
            {
                // 0일때만 꺼준다...
                Content.SetActive(bShow);
            }

            if (Number != null)
            {
                Number.GetComponent<Text>().text = contNum.ToString();
            }
        }
        #region Utility
        private void UpdateBadge()
        {
            // Cleared before the Manual check, so the list stays empty in Manual mode.
            TargetIDsAutoOn.Clear();
            if(Manual) return ;
            
            int contNum = 0;
            foreach (var _targetID in _targetIDs)
            {
                var baE = Contexts.World.GetBadgeEntity(_targetID);

                // Example: A has alert on true, B has count 3 and is not deferred, C has count 2
                // and is deferred. The total is 1 + 3 = 4, and TargetIDsAutoOn holds A:1 and B:3.
                if (baE.hasWorldBadgeAlertOn)
                {
                    if (baE.worldBadgeAlertOn.Value)
                    {
                        contNum += 1;
                        TargetIDsAutoOn.Add(new BadgeDotTargetStatus(_targetID.ToString(),1));
                    }
                    continue;
                }
                else if (baE.hasWorldBadgeContNum)
                {
                    if (baE.worldBadgeContNum.Value > 0)
                    {
                        // A deferred count adds nothing and is left out of TargetIDsAutoOn until
                        // its defer flag clears.
                        if (baE.worldBadgeContDefer.Value == false)
                        {
                            contNum += baE.worldBadgeContNum.Value;
                            TargetIDsAutoOn.Add(new BadgeDotTargetStatus(_targetID.ToString(),baE.worldBadgeContNum.Value));
                        }
                    }
                    continue;
                }
            }

            SetContNum(contNum);
        }
        #endregion

        #region Control
        /// <summary>
        /// Does something only when the flag actually changes. Resuming recomputes once, so changes
        /// missed while paused are shown.
        /// </summary>
        public void SetTempUpdateDisabled(bool disabled)
        {
            if (IsTempUpdateDisabled == disabled)
                return;

            IsTempUpdateDisabled = disabled;

            if (!disabled)
            {
                UpdateBadge();
            }
        }
        #endregion
        #region On Listener Events
        /// <summary>
        /// The value argument is unused. Every callback recounts all targets.
        /// </summary>
        public void OnWorldBadgeAnyAlertOn(WorldEntity entity, bool value)
        {
            if (IsTempUpdateDisabled)
                return;

            UpdateBadge();
        }

        public void OnWorldBadgeAnyContNum(WorldEntity entity, int value)
        {
            if (IsTempUpdateDisabled)
                return;

            UpdateBadge();
        }

        public void OnWorldBadgeAnyContDefer(WorldEntity entity, bool value)
        {
            if (IsTempUpdateDisabled)
                return;
            UpdateBadge();
        }

        #endregion

        /// <summary>
        /// Serializable so the TargetIDsAutoOn entries can be shown in the inspector.
        /// </summary>
        [System.Serializable]
        public class BadgeDotTargetStatus
        {
            public string TargetID;
            public int Count;

            public BadgeDotTargetStatus(string targetID, int count)
            {
                this.TargetID = targetID;
                this.Count = count;
            }
        }
    }
}
