/*
 * Shows the CONNTIME_NEW connection-time event: one row per reward that fits the player's level, a
 * countdown to the event end, and a countdown to the next reward still ahead. Initialize builds
 * the rows, scrolls the list near the first obtainable row and registers for connection-time event
 * changes; CleanUp undoes all of that. When a change reports a different connection day, the popup
 * is torn down and rebuilt with CleanUp followed by Initialize. Update drives both countdowns
 * every frame while the popup is initialized.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Controllers;
using FF;
using FF.Param;
using FF.Res;
using Assets.Scripts.I.Event;
using GameData.JsonObject;
using FENVOLIA.Backend;
using Meta;
using UI.ManageParty;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Utilities;

namespace UI.Event
{
    public class UIAccumulatedAccessEventPopup : T2MenuUI, IWorldEventMgrAnyConnTimeEventListener
    {
        /// <summary>
        /// True between a completed Initialize and CleanUp; Update and the teardown in CleanUp both
        /// check it.
        /// </summary>
        bool _isInitialized;

        /// <summary>
        /// Entity id saved so later callbacks can look the event entity up again.
        /// </summary>
        int _connTimeEventEid;
        public int _day; // 天数
        List<ConnTimeEventReward> _gdConnTimeEventRewards;
        List<Assets.Scripts.I.Event.AccumulateEventRow> _rows;

        public UI.ManageParty.ScrollRect ScrollRect;
        public GameObject ListPanel;

        protected double _remainTime; // 剩余时间
        public Text RemainTimeText;

        protected double _nextRewardTime; // 下个奖励到领取需要的时间
        public GameObject NextRewardTimeTextPanel;
        public Text NextRewardTimeText;

        double START_DAY_TIME; // 活动开始时间
        double EXPIRE_DAY_TIME; // 活动结束时间

        public void Initialize()
        {
            _isInitialized = true;
            _remainTime = 0;

            _rows = new List<Assets.Scripts.I.Event.AccumulateEventRow>();

            string eventID = "CONNTIME_NEW";

            // Without the event config nothing is built and Update stays idle.
            ConnTimeEvent gdConnTimeEvent = Contexts.GameData.GetList<ConnTimeEvent>().Find(item => item.id.Equals(eventID));
            if (gdConnTimeEvent == null)
            {
                _isInitialized = false;
                return;
            }

            var e = Contexts.World.GetConnTimeEventEntity(eventID);
            var cte = e.worldEventMgrConnTimeEvent.Value;
            _day = cte.connDay;
            _connTimeEventEid = e.id.Value;
            // A reward fits when its minLevel and minute are both listed in the event config and
            // connLevel lies within minLevel to maxLevel inclusive. Example: connLevel 15 keeps a
            // 10–20 reward and drops a 20–30 one.
            _gdConnTimeEventRewards =
                Contexts.GameData.GetList<ConnTimeEventReward>().Where(item =>
                item.eventID.Equals(eventID) && 
                gdConnTimeEvent.minLevels.Contains(item.minLevel) && 
                gdConnTimeEvent.minutes.Contains(item.minute) &&
                item.minLevel <= cte.connLevel && !(cte.connLevel > item.maxLevel)).ToList();
            // Ordered by minLevel, then by minute; this order sets the 1-based row numbers passed
            // to Init and the reward UpdateNextRewardTime treats as last.
            _gdConnTimeEventRewards.Sort((x, y) => { int compare = x.minLevel.CompareTo(y.minLevel); if (compare == 0) { return x.minute.CompareTo(y.minute); } return compare; });
            var assetPrefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_event", "AccumulateEventRow");
            for (int i = 0; i < _gdConnTimeEventRewards.Count; ++i)
            {
                ConnTimeEventReward gdConnTimeEventReward = _gdConnTimeEventRewards[i];

                var accumulateEventRow = assetPrefab.CreateInst(ListPanel.transform, false).
                    GetComponent<Assets.Scripts.I.Event.AccumulateEventRow>();
                accumulateEventRow.Init(eventID, cte.connDay, i + 1, gdConnTimeEventReward.id);

                _rows.Add(accumulateEventRow);
            }

            // Forces layout so the row positions FocusRow reads are current.
            Canvas.ForceUpdateCanvases();

            START_DAY_TIME = cte.startDayTime;
            // expireDay is in days; the product turns it into seconds.
            EXPIRE_DAY_TIME = START_DAY_TIME + (gdConnTimeEvent.expireDay * 24 * 60 * 60);

            Contexts.World.worldListenerUIEntity.AddWorldEventMgrAnyConnTimeEventListener(this);

            // FocusRow indexes _rows directly, so it is called only when there is at least one row.
            if (_rows.Count > 0)
            {
                FocusRow(GetFocusTargetRowIndex());
            }
        }

        /// <summary>
        /// Scrolls so the target row's top edge sits at the scroll rect's local origin, then snaps
        /// to the bottom if that moved the list past its end.
        /// </summary>
        void FocusRow(int rowIndex)
        {
            RectTransform rowRectTransform = _rows[rowIndex].GetComponent<RectTransform>();
            Vector3[] rowWorldCorners = new Vector3[4];
            rowRectTransform.GetWorldCorners(rowWorldCorners);

            RectTransform listRectTransform = ListPanel.GetComponent<RectTransform>();
            // World corner 1 is the row's top-left; the difference of the two points in
            // scroll-rect space is the shift that brings that row top to the origin.
            listRectTransform.anchoredPosition = (Vector2)ScrollRect.transform.InverseTransformPoint(listRectTransform.position) -
                (Vector2)ScrollRect.transform.InverseTransformPoint(new Vector3(rowRectTransform.position.x, rowWorldCorners[1].y, 0));

            listRectTransform.GetWorldCorners(rowWorldCorners);
            float listBottom = rowWorldCorners[3].y;

            ScrollRect.GetComponent<RectTransform>().GetWorldCorners(rowWorldCorners);
            float scrollRectBottom = rowWorldCorners[3].y;

            // 列表进度条处于底部在调整列表选框到上面
            if (listBottom > scrollRectBottom)
            {
                // Corner 3 is bottom-right; a list bottom above the view's bottom means the list
                // was pushed past its end, so normalized position 0 pins it to the bottom.
                ScrollRect.verticalNormalizedPosition = 0f;
            }
        }

        /// <summary>
        /// Targets the row just above the first Obtainable row so one earlier row stays in view.
        /// Example: first obtainable at index 3 gives 2; at index 0, or with none obtainable, it
        /// gives 0.
        /// </summary>
        int GetFocusTargetRowIndex()
        {
            int result = 0;

            for (int i = 0; i < _rows.Count; ++i)
            {
                Assets.Scripts.I.Event.AccumulateEventRow accumulateEventRow = _rows[i];
                if (accumulateEventRow.State == AccumulateEventRowState.Obtainable)
                {
                    result = i;
                    break;
                }
            }

            result = result - 1;
            return result < 0 ? 0 : result;
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            CleanUp();
        }

        /// <summary>
        /// Only a change of connDay rebuilds the list; other changes leave the rows as they are.
        /// </summary>
        public void OnWorldEventMgrAnyConnTimeEvent(WorldEntity entity, FF.Res.EventMgr.ConnTimeEvent value)
        {
            var e = Contexts.World.GetEntityWithId(_connTimeEventEid);
            FF.Res.EventMgr.ConnTimeEvent cte = e.worldEventMgrConnTimeEvent.Value;
            if (_day != cte.connDay)
            {
                CleanUp();
                Initialize();
            }
        }

        /// <summary>
        /// Destroys the rows and removes the listener only if Initialize completed, then resets
        /// every field, so a second call only resets fields.
        /// </summary>
        public void CleanUp()
        {
            if (_isInitialized)
            {
                if (_rows != null)
                {
                    foreach (var row in _rows)
                    {
                        GameObject.Destroy(row.gameObject);
                    }
                }

                Contexts.World.worldListenerUIEntity.RemoveWorldEventMgrAnyConnTimeEventListener(this, true);
            }

            _isInitialized = false;
            _connTimeEventEid = -1;
            _day = 0;
            _gdConnTimeEventRewards = null;
            _rows = null;
            _remainTime = 0;
            _nextRewardTime = 0;
            START_DAY_TIME = 0;
            EXPIRE_DAY_TIME = 0;
        }

        void Update()
        {
            if (!_isInitialized)
            {
                return;
            }

            UpdateRemainTime();
            UpdateNextRewardTime();
        }

        protected void UpdateRemainTime()
        {
            // Whole seconds left; the label is rewritten only when this value changes.
            double nowRemainTime = Math.Floor(EXPIRE_DAY_TIME - Contexts.Start.startGameTime.Value);
            if (_remainTime == nowRemainTime)
            {
                return;
            }

            _remainTime = nowRemainTime;
            if (_remainTime <= 0)
            {
                //? 活动时间已到期.
                UIOpener.OpenToastMessage("Event_ToastPopup_Eed");
                Close();
                return;
            }

            RemainTimeText.text = Contexts.Meta.TextService.Get("EVENT_LEFT_TIME", TextFormatter.FormatTimeString(_remainTime, TextFormatter.TimeFormat.EventPanel));
        }

        /// <summary>
        /// Shows the time until the next reward whose threshold the elapsed connection time has not
        /// yet reached.
        /// </summary>
        protected void UpdateNextRewardTime()
        {
            var e = Contexts.World.GetEntityWithId(_connTimeEventEid);
            FF.Res.EventMgr.ConnTimeEvent cte = e.worldEventMgrConnTimeEvent.Value;
            var passedTime = Contexts.World.worldConnTimeNow.Value - cte.connTimeBegin;

            // The panel is visible only while the last reward's threshold has not been reached.
            NextRewardTimeTextPanel.SetActive(_gdConnTimeEventRewards.Count > 0 && passedTime < (_gdConnTimeEventRewards[_gdConnTimeEventRewards.Count - 1].minute * 60f));

            // Scans from last to first and writes each reward still ahead, so the lowest index
            // still ahead is written last and is what shows. Example: thresholds of 10, 30 and 60
            // minutes with 900 s elapsed give 2700 s and then 900 s, so 15 minutes shows.
            for (int i = _gdConnTimeEventRewards.Count - 1; i >= 0; --i)
            {
                var timeWhenNext = _gdConnTimeEventRewards[i].minute * 60f;
                if (passedTime < timeWhenNext)
                {
                    var nextRewardTime = Math.Floor(timeWhenNext - passedTime);
                    if (_nextRewardTime != nextRewardTime)
                    {
                        _nextRewardTime = nextRewardTime;
                        NextRewardTimeTextPanel.SetActive(true);
                        NextRewardTimeText.text = Contexts.Meta.TextService.
                            Get("Event_Stayconnected_RewardTime", TextFormatter.FormatTimeString(_nextRewardTime, TextFormatter.TimeFormat.EventPanel));
                    }
                }
            }
        }
    }
}
