/*
 * Controls the first payment poster. Start destroys it if its reward was already received or its
 * board has closed. Otherwise Start subscribes it to in-app purchase count, main dungeon zone and
 * event board changes. Count and zone changes re-evaluate visibility, so the poster shows only
 * while the board is unlocked and its reward unclaimed. An event board change destroys the poster
 * once the reward is received. Update destroys it when the board closes, and OnDestroy removes
 * each listener that is still present.
 */
using FF;
using UnityEngine;

namespace UI.MainLobby.EventPosters
{
    public class FirstPaymentEventPoster : EventPoster, IWorldHeroShopAnyInAppCountListener, IWorldMainDungeonAnyZoneListener, IWorldEventMgrAnyEventBoardListener
    {
        private void Start()
        {
            if (IsEventBoardRewardReceived(EventID) || IsEventClosedNow())
            {
                Destroy(gameObject);
                return;
            }

            Contexts.World.worldListenerUIEntity.AddWorldHeroShopAnyInAppCountListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldMainDungeonAnyZoneListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldEventMgrAnyEventBoardListener(this);
            
            // Listeners are added before the poster may be hidden here, so an inactive poster
            // still reacts to later purchase or zone changes that unlock it.
            UpdateState();
        }

        private void Update()
        {
            if (IsEventClosedNow())
            {
                Destroy(gameObject);
            }
        }

        private void OnDestroy()
        {
            // Each removal is guarded by its has-check, so Remove is only called while that
            // listener component is still present on the listener UI entity.
            if (Contexts.World.isWorldListenerUI)
            {
                if (Contexts.World.worldListenerUIEntity.hasWorldHeroShopAnyInAppCountListener)
                {
                    Contexts.World.worldListenerUIEntity.RemoveWorldHeroShopAnyInAppCountListener(this);
                }
                if (Contexts.World.worldListenerUIEntity.hasWorldMainDungeonAnyZoneListener)
                {
                    Contexts.World.worldListenerUIEntity.RemoveWorldMainDungeonAnyZoneListener(this);
                }
                if (Contexts.World.worldListenerUIEntity.hasWorldEventMgrAnyEventBoardListener)
                {
                    Contexts.World.worldListenerUIEntity.RemoveWorldEventMgrAnyEventBoardListener(this);
                }
            }
        }

        private void UpdateState()
        {
            gameObject.SetActive(IsEventUnlocked() && IsEventBoardRewardReceived(EventID) == false);
        }

        public void OnWorldHeroShopAnyInAppCount(WorldEntity entity, int value)
        {
            UpdateState();
        }

        public override void OpenAboutEventWindow()
        {
            UIOpener.OpenFirstPaymentEventWindow();
        }

        public void OnWorldMainDungeonAnyZone(WorldEntity entity, int zone)
        {
            UpdateState();
        }

        public void OnWorldEventMgrAnyEventBoard(WorldEntity entity, FF.Res.EventMgr.EventBoard value)
        {
            if (IsEventBoardRewardReceived(EventID))
            {
                Destroy(gameObject);
            }
        }
    }
}
