/*
 * Lists the event entry rows, one for each event type except NONE, and opens the matching event
 * popup when a row is clicked. Initialize builds the rows, refreshes them and drops any whose
 * event has already expired; a row can also remove itself later through its ExpiredEvent. Update
 * refreshes the remaining time only on rows still in the dictionary.
 */
using System;
using System.Collections.Generic;
using FF;
using UnityEngine;

namespace UI.Event
{
    public class UIEventEntryMenu : T1MenuUI
    {
        const string PATH_SEVEN_DAY_EVENT_POPUP = "AttendanceEvent";
        const string PATH_ACCUMULATED_EVENT_POPUP = "AccumulateEvent";

        /// <summary>
        /// Rows keyed by event type as int; entries are removed when their event expires, so
        /// lookups after Initialize check ContainsKey.
        /// </summary>
        Dictionary<int, UIEventEntryRow> m_dicEntryRows;
        /// <summary>
        /// Event type to event ID; InitializeEntryRow reads an entry for every type except NONE, so
        /// each such type needs one here. HOT_TIME maps to an empty ID.
        /// </summary>
        Dictionary<int, string> m_dicEventIDs;
        public UIEventEntryMenu()
        {
            m_dicEventIDs = new Dictionary<int, string>
            {
                { (int)EEventType.SEVEN_DAY_ACCESS, "NEWONE" },
                { (int)EEventType.ACCUMULATED_ACCESS, "CONNTIME_NEW"},
                { (int)EEventType.HOT_TIME, ""}
            };
        }

        public void Initialize()
        {
            m_dicEntryRows = new Dictionary<int, UIEventEntryRow>();
            InitializeEntryRow();

            // These refreshes run before the expiry checks, while every row is still present.
            m_dicEntryRows[(int)EEventType.SEVEN_DAY_ACCESS].UpdateRow();
            m_dicEntryRows[(int)EEventType.ACCUMULATED_ACCESS].UpdateRow();
            m_dicEntryRows[(int)EEventType.HOT_TIME].UpdateRow();

            m_dicEntryRows[(int)EEventType.SEVEN_DAY_ACCESS].UpdateRemainTime();
            m_dicEntryRows[(int)EEventType.ACCUMULATED_ACCESS].UpdateRemainTime();

            // An event that has already expired when the menu opens is removed right away.
            if (m_dicEntryRows.ContainsKey((int)EEventType.SEVEN_DAY_ACCESS) && m_dicEntryRows[(int)EEventType.SEVEN_DAY_ACCESS].IsExpiredEvent())
            {
                RemoveEntryRow(EEventType.SEVEN_DAY_ACCESS);
            }

            if (m_dicEntryRows.ContainsKey((int)EEventType.ACCUMULATED_ACCESS) && m_dicEntryRows[(int)EEventType.ACCUMULATED_ACCESS].IsExpiredEvent())
            {
                RemoveEntryRow(EEventType.ACCUMULATED_ACCESS);
            }
        }

        /// <summary>
        /// Destroys the row's GameObject and drops it from the dictionary.
        /// </summary>
        private void RemoveEntryRow(EEventType eventType)
        {
            Destroy(m_dicEntryRows[(int)eventType].GameObject);
            m_dicEntryRows.Remove((int)eventType);
        }

        void InitializeEntryRow()
        {
            Transform parent = transform;
            UIEventEntryRow entryRow = null;

            string eventID = string.Empty;
            // Enum.GetValues walks every declared EEventType, so each new type gets a row and
            // needs an ID in m_dicEventIDs.
            foreach (EEventType eventType in Enum.GetValues(typeof(EEventType)))
            {
                if (eventType == EEventType.NONE)
                {
                    continue;
                }

                eventID = m_dicEventIDs[(int)eventType];

                entryRow = new UIEventEntryRow();
                entryRow.Initialize(parent, eventType, eventID, OnClickEntryButton);
                // Lets a row remove itself once its event expires.
                entryRow.ExpiredEvent += OnExpiredEvent;

                m_dicEntryRows.Add((int)eventType, entryRow);
            }
        }

        private void OnExpiredEvent(object sender, EventArgs e)
        {
            // The sender is the expiring row; its EventType is the dictionary key.
            UIEventEntryRow eventEntryRow = sender as UIEventEntryRow;
            RemoveEntryRow(eventEntryRow.EventType);
        }

        void Update()
        {
            if (m_dicEntryRows.ContainsKey((int)EEventType.SEVEN_DAY_ACCESS))
            {
                m_dicEntryRows[(int)EEventType.SEVEN_DAY_ACCESS].UpdateRemainTime();
            }

            if (m_dicEntryRows.ContainsKey((int)EEventType.ACCUMULATED_ACCESS))
            {
                m_dicEntryRows[(int)EEventType.ACCUMULATED_ACCESS].UpdateRemainTime();
            }

            if (m_dicEntryRows.ContainsKey((int)EEventType.HOT_TIME))
            {
                m_dicEntryRows[(int)EEventType.HOT_TIME].UpdateRemainTime();
            }
        }

        /// <summary>
        /// NONE and HOT_TIME open nothing.
        /// </summary>
        private void OnClickEntryButton(EEventType eEventType)
        {
            switch (eEventType)
            {
                case EEventType.NONE:
                    break;
                case EEventType.SEVEN_DAY_ACCESS: // 7일 출석 이벤트
                    OpenSevenDayAccessEventPopup();
                    break;
                case EEventType.ACCUMULATED_ACCESS: // 누적 접속 이벤트
                    OpenAccumulatedAccessEventPopup();
                    break;
                case EEventType.HOT_TIME: // 핫타임 이벤트
                    break;
                default:
                    break;
            }
        }

        void OpenSevenDayAccessEventPopup()
        {
            // Initialize runs in the open callback, once the popup's GameObject exists.
            UIOpener.OpenMenuUI("ui_event", PATH_SEVEN_DAY_EVENT_POPUP, (GameObject go) =>
            {
                UISevenDayAccessEventPopup popup = go.GetComponent<UISevenDayAccessEventPopup>();
                popup.Initialize();
            });
        }

        void OpenAccumulatedAccessEventPopup()
        {
            UIOpener.OpenMenuUI("ui_event", PATH_ACCUMULATED_EVENT_POPUP, (GameObject go) =>
            {
                UIAccumulatedAccessEventPopup popup = go.GetComponent<UIAccumulatedAccessEventPopup>();
                popup.Initialize();
            });
        }

        public void OnClickCloseButton()
        {
            Close();
        }

        public override void OnAndroidBackButton()
        {
            OnClickCloseButton();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Calls Destroy on each remaining row before the dictionary is cleared.
            foreach (KeyValuePair<int,UIEventEntryRow> entryRows in m_dicEntryRows)
            {
                entryRows.Value.Destroy();
            }

            m_dicEntryRows.Clear();
            m_dicEntryRows = null;
        }
    }
}
