/*
 * Displays accumulated idle battle time as hours, minutes and seconds. Initialize supplies the
 * data helper, the starting value and an update callback. Frame updates run only in the PLAY
 * state, which UpdateStackedTime and StartAddedIdleBattleElapsedTime set. In that state, each
 * frame rereads the stacked time from the helper, writes it to both text fields and passes it to
 * the callback. Pause stops those frame updates, and StackedTime keeps the last value read.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Meta;

namespace UI.MainLobby
{
    [Serializable]
    public class UIIdleBattleElapsedTimeInfo : MonoBehaviour
    {
        private const string ELAPSED_TIME_TEXT_ID = "ELAPSED_TIME";
        private ProgressMapDataHelper m_kMapDataHelper;
        private Action<double> m_funOnUpdateElapsedTime;
        private EIdleBattleElapsedTimeState m_eElapsedTimeState;
        private double m_dElapsedTime;

        [SerializeField]
        public LocalizedText m_kTimeText;
        public Text text_time;
        public double StackedTime
        {
            get
            {
                return m_dElapsedTime;
            }
        }

        public void Initialize(ProgressMapDataHelper kMapDataHelper, Action<double> funcOnUpdatElapsedTime)
        {
            m_kMapDataHelper = kMapDataHelper;
            m_dElapsedTime = m_kMapDataHelper.GetIdleBattleStackedTime();
            m_funOnUpdateElapsedTime = funcOnUpdatElapsedTime;
        }

        public void UpdateStackedTime()
        {
            m_dElapsedTime = m_kMapDataHelper.GetIdleBattleStackedTime();
            StartAddedIdleBattleElapsedTime();
        }

        public void StartAddedIdleBattleElapsedTime()
        {
            m_eElapsedTimeState = EIdleBattleElapsedTimeState.PLAY;
        }
        public void PauseAddedIdleBattleElapsedTime()
        {
            m_eElapsedTimeState = EIdleBattleElapsedTimeState.PAUSE;
        }

        void Update()
        {
            if (m_eElapsedTimeState != EIdleBattleElapsedTimeState.PLAY)
            {
                return;
            }

            m_dElapsedTime = m_kMapDataHelper.GetIdleBattleStackedTime();

            UpdateElapsedTime();
            // The callback gets the same value just displayed. Initialize must have set the
            // callback before the state becomes PLAY.
            m_funOnUpdateElapsedTime(m_dElapsedTime);
        }

        private void UpdateElapsedTime()
        {
            string strElasedTime = string.Empty;
            int iHour = 0, iMin = 0, iSec = 0;

            // Worked example: 3725.9 seconds truncates to 3725. Hours = floor(3725.9 / 3600) = 1,
            // 3725 % 3600 = 125, minutes = 125 / 60 = 2 and seconds = 125 % 60 = 5, shown as
            // 01:02:05.
            iSec = (int)m_dElapsedTime;

            iHour = ((int)Math.Floor(m_dElapsedTime / 3600));
            iSec %= 3600;
            iMin = ((int)Math.Floor((double)(iSec / 60)));
            iSec %= 60;

            strElasedTime = string.Format("{0:D2}:{1:D2}:{2:D2}", iHour, iMin, iSec);
            m_kTimeText.text.text = strElasedTime;
            text_time.text = strElasedTime;
        }

        private void OnDestroy()
        {
            m_eElapsedTimeState = EIdleBattleElapsedTimeState.NONE;
            m_kTimeText = null;
        }
    }
}
