/*
 * Base class for lobby event posters. It holds the EventID set on the component and forwards
 * unlock, close, close-time and reward queries for that event board to the world context. The
 * click handler routes to OpenAboutEventWindow, which each concrete poster must override to open
 * its own window.
 */
using FF;
using UnityEngine;

namespace UI.MainLobby.EventPosters
{
    public abstract class EventPoster : MonoBehaviour
    {
        public string EventID;

        public abstract void OpenAboutEventWindow();
        
        public void OnClickEventPoster()
        {
            OpenAboutEventWindow();
        }

        protected bool IsEventUnlocked()
        {
            return Contexts.World.IsEventBoardUnlocked(EventID);
        }
        
        protected bool IsEventClosedNow()
        {
            return Contexts.World.IsEventBoardClosedNow(EventID);
        }

        protected double GetEventCloseTimeForCloseTime()
        {
            return Contexts.World.GetEventBoardCloseTimeForCloseType2(EventID);
        }

        protected bool IsEventBoardRewardReceived(string eventID)
        {
            return Contexts.World.IsEventBoardRewardReceived(eventID);
        }
    }
}
