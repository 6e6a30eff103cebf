/*
 * Counts down to the start of the next epoch day and reports when that target is out of date.
 * Initialized stores the target. CheckRefreshEvent recomputes it and returns true once the current
 * epoch day has advanced, which is how the tab panel detects a day rollover.
 */
using System;
using GameData;
using FENVOLIA.Helper;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.Village.Office
{
    public class SearchTimer : MonoBehaviour
    {
        public Text Timer;
        
        private Color _red = new Color32(255, 104, 75, 255);
        private Color _white = new Color32(219, 217, 211, 255);
        
        private double _currentTime = 0;

        public void Initialized()
        {
            var currentDay = Contexts.Start.GetCurrEpochDay() + 1;
            _currentTime = Utils.GetEpochTimeOfDayStart(currentDay);
        }

        public bool CheckRefreshEvent()
        {
            var nowSec = Utils.GetEpochTimeOfDayStart(Contexts.Start.GetCurrEpochDay() + 1);
            
            return _currentTime != nowSec;
        }

        void Update()
        {
            UpdateTimer();
        }

        private void UpdateTimer()
        {
            // Clamped at zero; the text turns red at 3600 or less and white above, and each colour
            // is assigned only when it changes.
            var endTime = _currentTime - Contexts.Start.GameTime;
            endTime = Math.Max(0, endTime);

            if (endTime > 3600 && Timer.color != _white)
            {
                Timer.color = _white;
            }
            else if (endTime <= 3600 && Timer.color != _red)
            {
                Timer.color = _red;
            }
            
            var timeStr = TextFormatter.FormatTimeStringByInGame(endTime);
            Timer.text = timeStr;
        }
    }
}
