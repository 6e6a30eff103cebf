/*
 * Shows the nightmare event poster only while the event is ready, rechecking after every server
 * response. Start registers the listener, destroys the poster if the event has expired and sets
 * its active state. OnDestroy removes the listener only while the listener entity and its
 * component still exist.
 */
using UnityEngine;
using FF;
using GameData.JsonObject;

namespace UI.MainLobby.EventPosters
{
    public class NightmareEventPoster : EventPoster, IWorldProxyAnyServerRespListener
    {
        public void Start()
        {
            Contexts.World.worldListenerUIEntity.AddWorldProxyAnyServerRespListener(this);

            if (Contexts.World.IsNightmareEventExpired())
            {
                // Destroy is deferred to the end of the frame, so the SetActive call below still
                // runs.
                Destroy(this.gameObject);
            }

            this.gameObject.SetActive(Contexts.World.IsNightmareEventReady());
        }

        private void OnDestroy()
        {
            if (Contexts.World.isWorldListenerUI == true &&
                Contexts.World.worldListenerUIEntity.hasWorldProxyAnyServerRespListener)
            {
                Contexts.World.worldListenerUIEntity.RemoveWorldProxyAnyServerRespListener(this, true);
            }
        }

        public void OnWorldProxyAnyServerResp(WorldEntity entity, string apiCmd, FuncResBase resp)
        {
            this.gameObject.SetActive(Contexts.World.IsNightmareEventReady());
        }

        public override void OpenAboutEventWindow()
        {
            EventBoard eventBoardData = Contexts.World.GetEventBoardData(this.EventID);

            Contexts.World.TurnOffAlert("a#event#nightmare#unlock");

            UIOpener.OpenMenuUI(eventBoardData.popupPrefab);
        }
    }
}
