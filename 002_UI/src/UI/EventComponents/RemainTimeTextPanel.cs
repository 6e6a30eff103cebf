/*
 * Shows a countdown to an end time and switches an Animator between a more-than-a-day look and an
 * under-a-day look. SetEndTime stores the end time and forces a refresh. Update then recomputes
 * the remaining seconds each frame against the game's start-time clock, and fires a trigger only
 * when the value crosses the TWENTY_FOUR_HOUR_TO_SECONDS threshold. Once Start has run,
 * re-enabling forces the current state's trigger again.
 */
using FF;
using System;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.EventComponents
{
    public class RemainTimeTextPanel : MonoBehaviour
    {
        public Animator Animator;

        public double remainTime;
        public Text RemainTimeText;

        private RemainTimeTextPanelState _state = RemainTimeTextPanelState.MoreThanDay;
        private double _endTime;
        private bool _isInitialized;

        #region UnityEngine
        public void OnEnable()
        {
            if (_isInitialized == false) return;

            UpdateState(true);
        }
        #endregion

        #region Public
        public void SetEndTime(double endTime)
        {
            _endTime = endTime;
            UpdateRemainTime(true);
        }
        #endregion

        private void UpdateRemainTime(bool isForce = false)
        {
            // The value is clamped at zero. With an end of 500 and a current time of 800 the
            // difference is -300, so the text shows 0 and not a negative time.
            remainTime = Math.Max(0, _endTime - Contexts.Start.startGameTime.Value);
            UpdateRemainTimeText();
            UpdateState(isForce);
        }

        private void UpdateState(bool isForce = false)
        {
            SetState(remainTime > TextFormatter.TWENTY_FOUR_HOUR_TO_SECONDS ? RemainTimeTextPanelState.MoreThanDay : RemainTimeTextPanelState.UnderDay, isForce);
        }

        private void SetState(RemainTimeTextPanelState state, bool isForce = false)
        {
            // Without force, an unchanged state returns early, so the Update loop does not set the
            // trigger again every frame.
            if (isForce == false && _state == state) return;

            _state = state;
            switch (_state)
            {
                case RemainTimeTextPanelState.MoreThanDay:
                    Animator.SetTrigger("MoreThanDay");
                    break;
                case RemainTimeTextPanelState.UnderDay:
                    Animator.SetTrigger("LessThanDay");
                    break;
            }
        }

        private void UpdateRemainTimeText()
        {
            RemainTimeText.text = TextFormatter.FormatTimeStringByInGame(remainTime);
        }

        #region UnityEngine
        public void Start()
        {
            _isInitialized = true;
        }

        public void Update()
        {
            UpdateRemainTime();
        }
        #endregion
    }
}
