/*
 * Keeps the assault and clash dungeon gates on the world map current. It refreshes both gate
 * managers once on Start and again on every assault/clash refresh event, while the object is
 * subscribed from Start until OnDestroy. Either manager may be left unassigned, because each call
 * is skipped on null.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI.WorldMap
{
    public class OnStartGateManager : MonoBehaviour, IAssaultClashRefreshEventHandler
    {
        public AssaultDungeonGateManager AssaultDungeonGateManager;
        public ClashDungeonGateManager ClashDungeonGateManager;

        public void Start()
        {
            FF.GameInst.EventManager.StartListening<IAssaultClashRefreshEventHandler>(gameObject);
            // The gates of the dungeons open now are shown when the map starts.
            ResettingGate();
        }

        public void AssaultClashRefresh()
        {
            ResettingGate();
        }

        private void ResettingGate()
        {
            AssaultDungeonGateManager?.UpdateAssaultDungeonGates();
            ClashDungeonGateManager?.UpdateClashDungeonGates();
        }

        void OnDestroy()
        {
            // Unsubscribing here stops the event manager from calling a destroyed object.
            FF.GameInst.EventManager.StopListening<IAssaultClashRefreshEventHandler>(gameObject);
        }
    }
}
