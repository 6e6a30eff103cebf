using FF;
using FF.Res;
using static FF.Res.Shop;
using GameData.JsonObject;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
    public class ContTestShopSubscrInst : MonoBehaviour, IWorldShopAnySubscrListener
    {
        private ShopSubscr _dShopSubscr;

        public Text SubscrIDText;
        public Text ActiveDayTimeText;
        public Text DayInfoText;
        public Text CurrDayText;
        public AnimationButton ClaimButton;

        private WorldEntity _instListenerE;

        /// <summary>
        /// The listener lives on its own entity so it can be removed and destroyed with this row in
        /// OnDestroy.
        /// </summary>
        private void Start()
        {
            _instListenerE = Contexts.World.CreateEntity();
            _instListenerE.AddWorldShopAnySubscrListener(this);
        }

        private void OnDestroy()
        {
            _instListenerE?.RemoveWorldShopAnySubscrListener(this);
            _instListenerE?.Destroy();
            _instListenerE = null;
        }

        public void SetupSubscr(ShopSubscr dShopSubscr)
        {
            _dShopSubscr = dShopSubscr;
            SubscrIDText.text = dShopSubscr.id;
            UpdateSubscrInfo();
        }

        private void UpdateSubscrInfo()
        {
            // Listener events can arrive before SetupSubscr has bound a subscription; those are
            // ignored.
            if (_dShopSubscr == null)
            {
                return;
            }

            string subsk = _dShopSubscr.id;
            WorldEntity subsE = Contexts.World.GetShopSubscrEntity(subsk);

            if (subsE.IsShopSubscrActiveForNow())
            {
                int currDay = subsE.GetShopSubscrDayForNow();
                Subscr subscr = subsE.worldShopSubscr.Value;


                ActiveDayTimeText.text = $"{subscr.activeDayTime}";
                // lastClaimDay is zero-based, so +1 shows the next day to claim. Example:
                // lastClaimDay 2 of 7 shows "3 / 7".
                DayInfoText.text = $"{subscr.lastClaimDay + 1} / {subscr.activeDayCount}";
                CurrDayText.text = $"{currDay} (0 ~ N-1)";
            }
            else
            {
                ActiveDayTimeText.text = $"NOT Active";
                DayInfoText.text = $"NOT Active";
                CurrDayText.text = $"NOT Active";
            }
        }

        /// <summary>
        /// Any subscription change refreshes every row, not only the one that changed.
        /// </summary>
        public void OnWorldShopAnySubscr(WorldEntity entity, Subscr value)
        {
            UpdateSubscrInfo();
        }
    }
}
