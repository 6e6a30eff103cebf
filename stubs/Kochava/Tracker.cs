// Stand-in for the Kochava analytics SDK (Kochava.Tracker): each event sent is written to the log
// through the Unity stand-in's Debug.Log; nothing leaves the machine.
namespace Kochava
{
    public static class Tracker
    {
        /// <summary>Sends an event that has only a name.</summary>
        public static void SendEvent(string eventName)
        {
            UnityEngine.Debug.Log("[Kochava] event " + eventName);
        }

        public static void SendEvent(Event kochavaEvent)
        {
            UnityEngine.Debug.Log("[Kochava] event " + kochavaEvent);
        }
    }
}
