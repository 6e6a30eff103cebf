/*
 * Shows the NEWBIE daily event: a day selector, the task list for the chosen day, a points gauge
 * toward the next point reward, and a countdown to the event's end. Init must run first. It picks
 * the current day from the time since the event start, builds that day's rows and draws the gauge,
 * and only then does Update run the countdown. Task rows come from a stack pool, are rebuilt
 * whenever the day changes, and are then reordered by state. The gauge text, bar and reward button
 * are redrawn from the daily-event entity on every reported daily-event change, and a reward claim
 * goes to the server, whose OK response replaces that entity's value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Controllers;
using FF;
using FF.Param;
using FF.Res;
using GameData.JsonObject;
using FENVOLIA.Backend;
using Meta;
using UI.BeginnersQuest;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Utilities;

namespace UI.BeginnersQuest
{
    public class BeginnersQuest : T1MenuUI, IWorldEventMgrAnyDailyEventListener
    {
        /// <summary>
        /// Inactive rows kept for reuse; rows move between this stack and _rows instead of being
        /// destroyed when the day changes.
        /// </summary>
        protected Stack<BeginnersQuestRow> _rowPool = new Stack<BeginnersQuestRow>();
        protected List<BeginnersQuestRow> _rows = new List<BeginnersQuestRow>();

        public Text PointGaugeText;
        public Animator PointGaugeBarAnimator;
        public Animator PointRewardButtonAnimator;

        public BeginnersQuestDayButtonList DayButtonList;
        public GameObject ListPanel;
        public BeginnersQuestPointRewardInfo BeginnersQuestPointRewardInfo;

        /// <summary>
        /// Event start time in seconds, copied from the daily event in Init; with NEWBIE_PERIOD it
        /// gives the end time the countdown uses.
        /// </summary>
        protected double FIRST_DAY = 0; // newbie 이벤트 시작일 기준
        protected double NEWBIE_PERIOD = 0; // newbie 엔티티. newbie 시작일부터 이벤트 기간
        /// <summary>
        /// Cached so the label is rewritten only when the whole-second value changes.
        /// </summary>
        int _remainNewbiePeriod = 0; // NEWBIE 이벤트 종료까지 남은 기간(초)
        public Text RemainNewbiePeriodText; // 남은 시간

        /// <summary>
        /// Stays false until Init, which keeps Update from counting down from FIRST_DAY and
        /// NEWBIE_PERIOD while both are still zero.
        /// </summary>
        bool _isInitialized = false;

        protected string _storyBookID;
        protected int _day; // day 선택 버튼에서 입력됨.

        protected override void Start()
        {
            base.Start();
            // Registers for daily-event changes so the gauge, text and reward button follow point
            // updates; OnDestroy removes the same listener.
            Contexts.World.worldListenerUIEntity.AddWorldEventMgrAnyDailyEventListener(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            
            // Walks backwards so RemoveAt does not shift the rows still to be visited.
            for (int i = _rows.Count - 1; i >= 0; --i)
            {
                BeginnersQuestRow row = _rows[i];
                ReturnBeginnersQuestRow(row);
                _rows.RemoveAt(i);
            }

            Contexts.World.worldListenerUIEntity.RemoveWorldEventMgrAnyDailyEventListener(this, true);
        }

        public void Init()
        {
            _isInitialized = true;

            var deE = Contexts.World.GetDailyEventEntity("NEWBIE");
            FF.Res.EventMgr.DailyEvent newbie = deE.worldEventMgrDailyEvent.Value;
            // Day number is 1-based. Ceiling means 1.5 days past the start counts as day 2. At
            // exactly the start time this gives 0, so it is held at day 1.
            var passedDay = Math.Max(1, Math.Ceiling((Contexts.Start.startGameTime.Value - newbie.startDayTime) / 86400));
            _day = (int)passedDay;
            // Example: 10 days into the event with 7 day buttons gives day 7, the last day that
            // has a button.
            _day = DayButtonList.DayButtons.Count < _day ? DayButtonList.DayButtons.Count : _day; // _day 가 DayButtonList.DayButtons 넘을수도 있어서
            FIRST_DAY = newbie.startDayTime;
            // expireDay is in days; multiplying by 86400 gives the event length in the same
            // seconds used for startDayTime and startGameTime.
            NEWBIE_PERIOD = Contexts.GameData.Get<DailyEventType>("NEWBIE").expireDay * 24 * 3600;

            DayButtonList.Init(_day - 1); // 0 based

            BeginnersQuestPointRewardInfo.Init();
            UpdateBeginnersQuestList();
            UpdateBeginnersQuestRowOrder();
            // The point widgets are drawn here once; after that OnWorldEventMgrAnyDailyEvent
            // redraws them.
            UpdateBeginnersQuestPointText();
            UpdateBeginnersQuestPointGaugeBar();
            UpdateBeginnersQuestPointRewardButton();
        }

        protected void UpdateRemainNewbiePeriod()
        {
            // Seconds left, truncated to an int. Example: start 1000, period 604800 and now 605000
            // give 800.
            int remain = (int)(FIRST_DAY + NEWBIE_PERIOD - Contexts.Start.startGameTime.Value);
            if (_remainNewbiePeriod == remain) return;

            _remainNewbiePeriod = remain;
            // On expiry the toast is shown and the menu closes without updating the label.
            if (_remainNewbiePeriod <= 0)
            {
                UIOpener.OpenToastMessage("Ascension_SystemPopup_EventTimeOut"); 
                Close();
                return;
            }

            RemainNewbiePeriodText.text = Contexts.Meta.TextService.Get("EVENT_LEFT_TIME", TextFormatter.FormatTimeString(_remainNewbiePeriod, TextFormatter.TimeFormat.EventPanel));
        }

        /// <summary>
        /// Sets the button animator to Obtained once every reward is claimed, else to Obtainable or
        /// Unobtainable by comparing current points with the next unclaimed reward's threshold.
        /// </summary>
        protected void UpdateBeginnersQuestPointRewardButton()
        {
            var deE = Contexts.World.GetDailyEventEntity("NEWBIE");
            FF.Res.EventMgr.DailyEvent newbie = deE.worldEventMgrDailyEvent.Value;
            var DailyEventRewardList = Contexts.Meta.GD.GetList<DailyEventReward>();
            int lastReceivePointIndex = GetLastReceivePointIndex();

            var newbiePoint = newbie.point;
            // GetLastReceivePointIndex clamps to the last entry, so this index stays in range
            // after all rewards are claimed, as long as the reward list is not empty.
            var rewardPoint = DailyEventRewardList[lastReceivePointIndex].point;

            if (DailyEventRewardList.Count <= newbie.pointRcvds.Count)
            {
                PointRewardButtonAnimator.SetTrigger("Obtained");
                return;
            }

            if (newbiePoint >= rewardPoint)
            {
                PointRewardButtonAnimator.SetTrigger("Obtainable");
            }
            else
            {
                PointRewardButtonAnimator.SetTrigger("Unobtainable");
            }
        }

        /// <summary>
        /// Index of the next unclaimed reward, which equals the count already claimed because
        /// OnClickReceivePointRewardButton claims them in list order; once all are claimed it
        /// returns the last index. Example: 3 rewards with 1 claimed gives 1, with 3 claimed gives
        /// 2.
        /// </summary>
        int GetLastReceivePointIndex()
        {
            var deE = Contexts.World.GetDailyEventEntity("NEWBIE");
            FF.Res.EventMgr.DailyEvent newbie = deE.worldEventMgrDailyEvent.Value;
            var DailyEventRewardList = Contexts.Meta.GD.GetList<DailyEventReward>();

            int pointRcvdsCount = newbie.pointRcvds.Count;

            if (DailyEventRewardList.Count > pointRcvdsCount)
            {
                return pointRcvdsCount;
            }
            else
            {
                return DailyEventRewardList.Count - 1;
            }
        }

        /// <summary>
        /// Shows progress within the current reward step rather than total points.
        /// </summary>
        protected void UpdateBeginnersQuestPointText()
        {
            var deE = Contexts.World.GetDailyEventEntity("NEWBIE");
            FF.Res.EventMgr.DailyEvent newbie = deE.worldEventMgrDailyEvent.Value;
            var DailyEventRewardList = Contexts.Meta.GD.GetList<DailyEventReward>();

            int lastReceivePointIndex = GetLastReceivePointIndex();
            var newbiePoint = newbie.point;
            var rewardPoint = DailyEventRewardList[lastReceivePointIndex].point;

            int prevPoint = 0;
            if (lastReceivePointIndex > 0)
            {
                prevPoint = DailyEventRewardList[lastReceivePointIndex - 1].point;
            }

            // Example: thresholds 100, 300 and 600, one claimed, 250 points: prevPoint is 100, so
            // the text reads 150/200.
            newbiePoint -= prevPoint;
            rewardPoint -= prevPoint;

            // Clamping caps the text at full, so 400 points in that step shows 200/200; after all
            // rewards are claimed the last step stays shown, so 700 points reads 300/300.
            newbiePoint = newbiePoint > rewardPoint ? rewardPoint : newbiePoint;

            PointGaugeText.text = $"{newbiePoint}/{rewardPoint}";
        }

        /// <summary>
        /// Uses the same step arithmetic as UpdateBeginnersQuestPointText and passes the result to
        /// the animator as a fraction from 0 to 1.
        /// </summary>
        protected void UpdateBeginnersQuestPointGaugeBar()
        {
            var deE = Contexts.World.GetDailyEventEntity("NEWBIE");
            FF.Res.EventMgr.DailyEvent newbie = deE.worldEventMgrDailyEvent.Value;
            var DailyEventRewardList = Contexts.Meta.GD.GetList<DailyEventReward>();
            
            int lastReceivePointIndex = GetLastReceivePointIndex();
            var newbiePoint = newbie.point;
            var rewardPoint = DailyEventRewardList[lastReceivePointIndex].point;

            int prevPoint = 0;
            if (lastReceivePointIndex > 0)
            {
                prevPoint = DailyEventRewardList[lastReceivePointIndex - 1].point;
            }

            newbiePoint -= prevPoint;
            rewardPoint -= prevPoint;

            newbiePoint = newbiePoint > rewardPoint ? rewardPoint : newbiePoint;

            // With 150 of 200 the Gauge parameter is 0.75; the float cast makes this a float
            // division.
            PointGaugeBarAnimator.SetFloat("Gauge", (float)newbiePoint / rewardPoint);
        }

        /// <summary>
        /// Rebuilds the rows for _day: every current row goes back to the pool, then one row per
        /// NEWBIE task of that day is taken from the pool in ascending no order.
        /// </summary>
        protected void UpdateBeginnersQuestList()
        {
            for(int i = _rows.Count - 1; i >= 0; --i)
            {
                BeginnersQuestRow row = _rows[i];
                ReturnBeginnersQuestRow(row);
                _rows.RemoveAt(i);
            }

            foreach (DailyEventAsmt asmt in
                Contexts.GameData.GetList<DailyEventAsmt>().
                Where(item => item.eventID.Equals("NEWBIE") && item.day == _day).
                OrderBy(item => item.no))
            {
                BeginnersQuestRow row = GetBeginnersQuestRow();
                // Moving each row to the end as it is added lays them out in no order, including
                // pooled rows that kept an old sibling position.
                row.transform.SetAsLastSibling();
                row.Init(asmt.id);
                // A state change on any row re-sorts the list.
                row.AsmtStateChangedEvent += OnAsmtStateChangedEvent;

                _rows.Add(row);
            }
        }

        /// <summary>
        /// Sets sibling order in three passes, each overriding the one before it.
        /// </summary>
        protected void UpdateBeginnersQuestRowOrder()
        {
            // 우편함처럼 순서대로 정렬.
            foreach (BeginnersQuestRow row in _rows)
            {
                row.transform.SetAsLastSibling();
            }

            // 획득가능 최상위로 정렬.
            foreach (BeginnersQuestRow row in _rows)
            {
                // Each done row is moved to the front in turn, so among done rows the last one in
                // the list ends up on top.
                if (row.CurrAsmtState == GameEnums.AsmtState.done)
                {
                    row.transform.SetAsFirstSibling();
                }
            }

            // 획득완료 최하위로 정렬.
            foreach (BeginnersQuestRow row in _rows)
            {
                if (row.CurrAsmtState == GameEnums.AsmtState.finish)
                {
                    // Moving them in list order keeps finished rows in their no order at the
                    // bottom.
                    row.transform.SetAsLastSibling();
                }
            }
        }

        /// <summary>
        /// Called by the day buttons; resets the list position to its origin before rebuilding the
        /// rows for the chosen day.
        /// </summary>
        public void OnClickDayButton(int day)
        {
            _day = day;
            ListPanel.transform.localPosition = Vector3.zero;
            AudioController.PlaySFX("UI_TOUCH");
            UpdateBeginnersQuestList();
            UpdateBeginnersQuestRowOrder();
        }

        /// <summary>
        /// Reuses and re-activates a pooled row when one exists, otherwise instantiates the row
        /// prefab under ListPanel; both paths call CleanUp before returning the row.
        /// </summary>
        protected BeginnersQuestRow GetBeginnersQuestRow()
        {
            if (_rowPool.Count > 0)
            {
                BeginnersQuestRow row = _rowPool.Pop();
                row.CleanUp();
                row.gameObject.SetActive(true);
                return row;
            }

            BeginnersQuestRow rowNew =
                Contexts.Meta.AssetService.LoadAssetPrefab(
                    "ui_pub",
                    "BeginnerWelcomeQuestRow").CreateInst(ListPanel.transform, false).
                GetComponent<BeginnersQuestRow>();
            rowNew.CleanUp();

            return rowNew;
        }

        /// <summary>
        /// Parks a row: cleared, hidden, then pushed for GetBeginnersQuestRow to pop.
        /// </summary>
        protected void ReturnBeginnersQuestRow(BeginnersQuestRow row)
        {
            row.CleanUp();
            row.gameObject.SetActive(false);
            _rowPool.Push(row);
        }

        public void OnWorldAchieveLastRewardNo(WorldEntity entity, int value)
        {
        }

        public override void OnAndroidBackButton()
        {
            OnClickCloseButton();
        }

        public void OnClickCloseButton()
        {
            PlayClickCloseButtonSfx();
            Close();
        }

        /// <summary>
        /// Claims the next point reward, the one at index pointRcvds.Count, after checking it
        /// exists, is affordable and is not already claimed.
        /// </summary>
        public void OnClickReceivePointRewardButton()
        {
            string eventID = "NEWBIE";

            var deE = Contexts.World.GetDailyEventEntity(eventID);
            FF.Res.EventMgr.DailyEvent newbie = deE.worldEventMgrDailyEvent.Value;

            List<DailyEventReward> rewards = Contexts.Meta.GD.GetList<DailyEventReward>();

            int lastReceivePointIndex = newbie.pointRcvds.Count;

            if (lastReceivePointIndex >= rewards.Count)
            {
                // 모든 보상을 이미 받았다면 보상 요청 하지 않음.
                return;
            }

            // The reward's point threshold doubles as the identifier sent to the server and looked
            // up in pointRcvds.
            int rewardID = rewards[lastReceivePointIndex].point;

            if (deE.worldEventMgrDailyEvent.Value.point < rewardID)
            {
                // 현재 보유 포인트가 다음 보상 지급 포인트보다 작다면 보상 요청 하지 않음.
                return;
            }

            if(deE.worldEventMgrDailyEvent.Value.pointRcvds != null && deE.worldEventMgrDailyEvent.Value.pointRcvds.Contains(rewardID))
            {
                // 이미 보상을 받은 보상 지급 포인트 라면 보상 요청 하지 않음
                return;
            }

            FF.Param.EventTakeDailyEventReward param = new FF.Param.EventTakeDailyEventReward
            {
                eventID = eventID,
                point = rewardID,
            };

            // The loading UI is closed in the callback whatever the result; only an OK response
            // changes state.
            UIOpener.OpenLoadingUI("event/takeDailyEventReward");
            Contexts.Start.Server.CallSeqNoAPI(
                "event/takeDailyEventReward",
                param,
                (l3FuncRes) =>
                {
                    UIOpener.CloseLoadingUI("event/takeDailyEventReward");
                    FF.Res.EventTakeDailyEventReward resp = FuncHelper.FuncResFromL3Res<FF.Res.EventTakeDailyEventReward>(l3FuncRes);
                    if (resp.IsOK)
                    {
                        Contexts.World.ApplyChanges(resp);
                        // Stores the server's daily event so later reads of point and pointRcvds
                        // include the claim.
                        deE.ReplaceWorldEventMgrDailyEvent(resp.dailyEvent);

                        UIOpener.OpenCommonValuPopupUI(resp.addValuResults);
                    }
                });
        }

        private void OnAsmtStateChangedEvent(object sender, EventArgs args)
        {
            UpdateBeginnersQuestRowOrder();
        }

        /// <summary>
        /// Redraws every point widget on any daily-event change; the entity is not checked against
        /// NEWBIE.
        /// </summary>
        public void OnWorldEventMgrAnyDailyEvent(WorldEntity entity, FF.Res.EventMgr.DailyEvent value)
        {
            UpdateBeginnersQuestPointText();
            UpdateBeginnersQuestPointGaugeBar();
            UpdateBeginnersQuestPointRewardButton();
        }

        /// <summary>
        /// Runs the countdown each frame once Init has run.
        /// </summary>
        private void Update()
        {
            if (!_isInitialized)
            {
                return;
            }

            UpdateRemainNewbiePeriod();
        }
    }

}
