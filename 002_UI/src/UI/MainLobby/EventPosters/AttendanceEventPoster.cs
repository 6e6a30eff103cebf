/*
 * Removes the attendance poster from the lobby once its event board has closed, checking at Start
 * and again every frame, and opens the attendance event window when the poster is clicked.
 */
using FF;
using UnityEngine;

namespace UI.MainLobby.EventPosters
{
    public class AttendanceEventPoster : EventPoster
    {
        public void Start()
        {
            UpdateState();
        }

        protected void UpdateState()
        {
            if (IsEventClosedNow() == false)
            {
                return;
            }

            Destroy(gameObject);
        }
        
        public override void OpenAboutEventWindow()
        {
            UIOpener.OpenAttendanceEventWindow();
        }

        private void Update()
        {
            UpdateState();
        }
    }
}
