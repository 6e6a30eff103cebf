/*
 * Shows a poster for an event board: it stays hidden until the board unlocks and is destroyed once
 * its reward is received or the board closes. Start destroys it early in those cases. Otherwise
 * Start registers it for every world proxy server response, and each response rechecks the unlock
 * state. OnDestroy unregisters it. A click opens the event window for this poster's EventID, and
 * when that window closes the poster removes itself if the reward has been received.
 */
using FF;
using UnityEngine;

namespace UI.MainLobby.EventPosters
{
    public class ConnAccountEventPoster : EventPoster, IWorldProxyAnyServerRespListener
    {
        public void Start()
        {
            if (IsEventBoardRewardReceived(EventID) || IsEventClosedNow())
            {
                Destroy(gameObject);
                return;
            }

            Contexts.World.worldListenerUIEntity.AddWorldProxyAnyServerRespListener(this);

            gameObject.SetActive(IsEventUnlocked());
        }
        
        public void Update()
        {
            if (IsEventClosedNow())
            {
                Destroy(gameObject);
            }
        }
        
        private void OnDestroy()
        {
            if (Contexts.World.isWorldListenerUI && Contexts.World.worldListenerUIEntity.hasWorldProxyAnyServerRespListener)
            {
                Contexts.World.worldListenerUIEntity.RemoveWorldProxyAnyServerRespListener(this);
            }
        }        

        public void OnWorldProxyAnyServerResp(WorldEntity entity, string apiCmd, FuncResBase resp)
        {
            // The poster stays registered while inactive, so a later server response can
            // reactivate a hidden poster.
            gameObject.SetActive(IsEventUnlocked());
        }

        public override void OpenAboutEventWindow()
        {
            UIOpener.OpenConnAccountEventWindow(delegate (GameObject go)
            {
                var comp = go.GetComponent<ConnAccountEventWindow>();
                comp.Init(EventID);
                comp.CloseEvent += delegate(object s, CloseEventArgs a)
                {
                    if (IsEventBoardRewardReceived(EventID) == false)
                    {
                        return;
                    }
                    Destroy(gameObject);
                };
            });
        }
    }
}
