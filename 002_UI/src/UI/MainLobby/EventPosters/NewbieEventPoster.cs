/*
 * Shows a countdown poster for the shop CRM offer named by ShopCrmID. Start looks up the offer and
 * its product in game data to set the localized title, subscribes to shop CRM changes and computes
 * the expiry time. Each later change computes the expiry again. The poster is hidden until the
 * offer starts, and it is destroyed when its remaining time reaches zero or the offer is purchased
 * or received. Every frame rechecks those conditions and rewrites the remaining time text.
 */
using System;
using System.Linq;
using FF;
using UnityEngine;
using UnityEngine.UI;

namespace UI.MainLobby.EventPosters
{
    public class NewbieEventPoster : EventPoster, IWorldShopAnyCRMListener
    {
        public string ShopCrmID;
        public Text TitleText;

        public Text RemainTimeText;
        private double _endTime;
        
        private void Start()
        {
            var gdShopCrm = Contexts.Meta.GD.GameData.GetList<GameData.JsonObject.ShopCRM>().Where(item => item.id == ShopCrmID).FirstOrDefault();
            var gdShopPrd = Contexts.Meta.GD.GameData.GetList<GameData.JsonObject.ShopPrd>().Where(item => item.id == gdShopCrm.ShopPrdID).FirstOrDefault();
            if (!string.IsNullOrEmpty(gdShopPrd.text1))
            {
                TitleText.text = Contexts.Meta.TextService.Get(gdShopPrd.text1);
            }
            Contexts.World.worldListenerUIEntity.AddWorldShopAnyCRMListener(this);

            UpdateEndTime();
        }
        
        private void OnDestroy()
        {
            if (Contexts.World.isWorldListenerUI && Contexts.World.worldListenerUIEntity.hasWorldShopAnyCRMListener)
            {
                Contexts.World.worldListenerUIEntity.RemoveWorldShopAnyCRMListener(this);
            }
        }
        
        private void UpdateEndTime()
        {
            // Reset first so an offer that has not started leaves zero remaining time.
            _endTime = 0;
            if (Contexts.World.IsShopCRMStarted(ShopCrmID))
            {
                _endTime = Contexts.World.GetShopCRMExpireTime(ShopCrmID);
                if (GetRemainTime() > 0)
                {
                    gameObject.SetActive(true);
                }
                else
                {
                    Destroy(gameObject);
                }
                // A purchased or received offer is removed even while time remains on it.
                if (Contexts.World.IsShopCRMPurchased(ShopCrmID) || Contexts.World.IsShopCRMReceived(ShopCrmID))
                {
                    Destroy(gameObject);
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        
        public override void OpenAboutEventWindow()
        {
            FF.UIOpener.OpenNewbieEventWindow();
        }
        
        private double GetRemainTime()
        {
            // Clamped at zero. For example, an expiry of 1000 with a start game time of 1200 gives
            // 0, not -200.
            return Math.Max(0, _endTime - Contexts.Start.startGameTime.Value);
        }

        public void UpdateRemainTimeText()
        {
            RemainTimeText.text = Utilities.TextFormatter.FormatTimeStringByInGame(GetRemainTime());
        }

        private void Update()
        {
            // && binds tighter than ||, so this reads: (started and no time left) or received or
            // purchased. An unstarted offer has _endTime 0 and so zero remaining time, but the
            // started check keeps it from being destroyed.
            if ((Contexts.World.IsShopCRMStarted(ShopCrmID) == true) && GetRemainTime() == 0 || Contexts.World.IsShopCRMReceived(ShopCrmID) || Contexts.World.IsShopCRMPurchased(ShopCrmID) == true)
            {
                Destroy(gameObject);
            }
            // The text is still written on the frame Destroy is called, because Unity destroys the
            // object only after the current frame.
            UpdateRemainTimeText();
        }

        public void OnWorldShopAnyCRM(WorldEntity entity, FF.Res.Shop.CRM value)
        {
            // Any CRM change, for any offer, rechecks this poster's start, expiry and purchase
            // state.
            UpdateEndTime();
        }
    }
}
