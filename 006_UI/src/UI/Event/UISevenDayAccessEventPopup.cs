/*
 * Shows the NEWONE attendance event: one row per reward day up to the configured dayCount, ordered
 * by day with obtained days moved to the end, plus a countdown to the event's end that closes the
 * popup on expiry. Initialize must be called before Update does anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Controllers;
using FF;
using FF.Res;
using GameData.JsonObject;
using Meta;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Utilities;

namespace UI.Event
{
    public class UISevenDayAccessEventPopup : T2MenuUI
    {
        bool _isInitialized;
        double _remainTime; // 剩余时间
        
        protected List<AttendanceEventRow> _rows;

        public GameObject ListPanel;
        public Text RemainTimeText;

        double START_DAY_TIME; // 活动开始时间
        double EXPIRE_DAY_TIME; // 活动结束时间

        public void Initialize()
        {
            _isInitialized = true;
            _remainTime = 0;

            _rows = new List<AttendanceEventRow>();

            string eventID = "NEWONE";

            // Rows and times are set only when the event config exists.
            LoginEvent gdLoginEvent = Contexts.GameData.GetList<LoginEvent>().Find((item) => item.id.Equals(eventID));

            if (gdLoginEvent == null)
            {
                return;
            }
            
            var entity = Contexts.World.GetLoginEventEntity(eventID);
            START_DAY_TIME = entity.worldEventMgrLoginEvent.Value.startDayTime;
            // expireDay is in days; the product turns it into seconds.
            EXPIRE_DAY_TIME = START_DAY_TIME + (gdLoginEvent.expireDay * 24*60*60);

            List<LoginEventReward> eventRewards = Contexts.GameData.GetList<LoginEventReward>().Where((item) => item.eventID.Equals(eventID)).ToList();
            eventRewards.Sort((x, y) => x.day.CompareTo(y.day)); // 일자 순 정렬

            var assetPrefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_event", "AttendanceEventRow");

            for (int i = 0; i < eventRewards.Count; ++i)
            {
                LoginEventReward eventReward = eventRewards[i];
                // The list is sorted by day, so the first day beyond dayCount ends the loop.
                if (eventReward.day > gdLoginEvent.dayCount)
                {
                    // 기획상 7일까지만 나온다. 8일 이후가 데이터에 있을 수는 있지만 기획상 보여서는 안되는 날짜는 표시하지 않는다.
                    break;
                }

                AttendanceEventRow row = assetPrefab.CreateInst(ListPanel.transform, false).GetComponent<AttendanceEventRow>();
                row.Init(eventID, eventReward.day);
                // Any row state change re-sorts all rows.
                row.StateChangedEvent += (object sender, EventArgs args) =>
                {
                    UpdateEventRowOrder();
                };

                _rows.Add(row);
            }

            UpdateEventRowOrder();
        }

        /// <summary>
        /// Runs two passes: the first restores day order, then Obtained rows move to the end in day
        /// order. Example: 7 days with days 1 and 2 obtained gives 3, 4, 5, 6, 7, 1, 2.
        /// </summary>
        protected void UpdateEventRowOrder()
        {
            // 날짜순 유지
            foreach (AttendanceEventRow row in _rows)
            {
                row.transform.SetAsLastSibling();
            }

            // Obtained 상태 처리
            foreach (AttendanceEventRow row in _rows)
            {
                if (row.State == AttendanceEventRowState.Obtained)
                {
                    row.transform.SetAsLastSibling();
                }
            }
        }

        void Update()
        {
            if (!_isInitialized)
            {
                return;
            }

            UpdateRemainTime();
        }

        protected void UpdateRemainTime()
        {
            // Whole seconds left; the label changes only when this value changes, and at zero or
            // below the popup shows a toast and closes.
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

        public override void OnAndroidBackButton()
        {
            Close();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
