using UI.Badge;
using System.Collections.Generic;
using GameData.JsonObject;
using UnityEngine;

namespace UI.BeginnersQuest
{
    public class BeginnersQuestDayButtonList : MonoBehaviour
    {
        public List<BeginnersQuestDayButton> DayButtons;

        private bool _isInitialized;
        private int _selectedButtonIndex;

        /// <summary>
        /// Sets the selected index before building the buttons because GetButtonState reads it.
        /// </summary>
        public void Init(int selectedButtonIndex)
        {
            _isInitialized = true;
            _selectedButtonIndex = selectedButtonIndex;
            
            for (var i = 0; i < DayButtons.Count ; i++)
            {
                DayButtons[i].Init(GetButtonState(i));
            }

            // beginners quest badge setting
            var dailyEventAsmts = Contexts.GameData.GetList<DailyEventAsmt>();
            for (var day = 0; day < DayButtons.Count; day++)
            {
                // Copies the loop variable so the lambda captures this iteration's value.
                var index = day;
                // Days in the data are 1-based while button indices are 0-based, so button 0
                // matches day 1 and gets the badge id ending in 1.
                if (dailyEventAsmts.Exists(item => item.day == index + 1))
                {
                    DayButtons[day].BadgeDot.AddTargetID(
                        string.Format("c#dailyevent#done#NEWBIE#{0}", index + 1)
                    );
                }
            }
        }
        
        private void UpdateDayButtonStates()
        {
            for (var i = 0; i < DayButtons.Count; i++)
            {
                DayButtons[i].SetState(GetButtonState(i));
            }
        }

        // 버튼 인덱스에 해당하는 상태 반환
        public BeginnersQuestDayButtonState GetButtonState(int buttonIndex)
        {
            // 날짜는 0일부터이므로
            // 0일을 1, 1일을 2로 해서 게산
            var passedDay = GetPassedDay();

            // Selection wins over lock state, so a selected button shows Selected even on a day
            // not yet reached.
            if (buttonIndex == _selectedButtonIndex)
            {
                return BeginnersQuestDayButtonState.Selected;
            }
            
            // With passedDay 2, buttons 0 and 1 are Unlocked and button 2 onward Locked.
            if (buttonIndex < passedDay)
            {
                return BeginnersQuestDayButtonState.Unlocked;
            }
            
            return BeginnersQuestDayButtonState.Locked;
        }

        /// <summary>
        /// Rounds elapsed time up to whole days, reading the times as seconds: 1 second after start
        /// gives 1, exactly 86400 seconds gives 1, 86401 gives 2. At the start instant it is held
        /// at 1, so day 1 is unlocked.
        /// </summary>
        private int GetPassedDay()
        {
            var dailyEvent = Contexts.World.GetDailyEventEntity("NEWBIE").worldEventMgrDailyEvent.Value;

            // 현재 일(날짜) 가져오기
            var currentTime = Contexts.Start.startGameTime.Value;

            // 흐른 일반 계산
            var passedDay = System.Math.Max(1, (int)System.Math.Ceiling((currentTime - dailyEvent.startDayTime) / 60.0 / 60.0 / 24.0));
            return passedDay;
        }

        public void SetSelectedButton(int selectedButtonIndex)
        {
            _selectedButtonIndex = selectedButtonIndex;
            UpdateDayButtonStates();
        }
    }
}
