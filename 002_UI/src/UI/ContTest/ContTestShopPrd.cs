using System;
using FF;
using FF.Res;
using static FF.Res.Shop;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
    public partial class ContTestShopPrd : MonoBehaviour, IWorldShopAnyDisplayListener
    {
        /// <summary>
        /// Set once by SetShopPrd; a second call throws rather than rebinding the row.
        /// </summary>
        private ShopPrd _dShopPrd;

        public Text IDText;
        public Text NameText;
        public Text TagText;
        public Text PriceText;
        public AnimationButton BuyButton;

        private WorldEntity _worldAnyEventListenerE;

        private void OnEnable()
        {
            BuyButton.OnClick.AddListener(OnShopPrdBuyButtonPressed);

            // Subscribing here and unsubscribing in OnDisable keeps the button state refreshed
            // only while the row is visible, and avoids a dangling listener after the row goes
            // away.
            Contexts.World.worldListenerUIEntity.AddWorldShopAnyDisplayListener(this);
        }

        private void OnDisable()
        {
            BuyButton.OnClick.RemoveListener(OnShopPrdBuyButtonPressed);

            Contexts.World.worldListenerUIEntity.RemoveWorldShopAnyDisplayListener(this);
        }

        private void Start()
        {
            _worldAnyEventListenerE = Contexts.World.CreateEntity();
        }

        private void OnDestroy()
        {
            _worldAnyEventListenerE?.Destroy();
            _worldAnyEventListenerE = null;
        }

        public void SetShopPrd(string shopPrdID)
        {
            // Guards against rebinding; the exception text names SetMarketPrd although the method
            // is SetShopPrd.
            if (_dShopPrd != null) throw new Exception("reusing SetMarketPrd not supported.");

            _dShopPrd = Contexts.GameData.Get<ShopPrd>(shopPrdID);

            IDText.text = _dShopPrd.id;
            NameText.text = _dShopPrd.Name;
            PriceText.text = _dShopPrd.PriceTextForTest;

            UpdateButtonState();
        }

        /// <summary>
        /// Buy is enabled only when the display still has purchases left (or is unlimited) and the
        /// display's current step equals this product's step. Example: buyCount 3 with loop count 3
        /// disables it; step 1 while the product is step 2 also disables it.
        /// </summary>
        private void UpdateButtonState()
        {
            int cntExist = Contexts.World.GetShopDisplayLoopCount(_dShopPrd.Display.id);
            int stepExist = Contexts.World.GetShopDisplayStepIdx(_dShopPrd.Display.id);

            BuyButton.Interactable = (_dShopPrd.Display.IsCountUnlimited ||
                                      cntExist < _dShopPrd.Display.buyCount) &&
                                     stepExist == _dShopPrd.stepIdx;
        }

        /// <summary>
        /// Re-checks the same limits as UpdateButtonState at press time and shows a toast naming
        /// which rule failed, instead of only relying on the button state.
        /// </summary>
        private void OnShopPrdBuyButtonPressed()
        {
            int cntExist = Contexts.World.GetShopDisplayLoopCount(_dShopPrd.Display.id);
            int stepExist = Contexts.World.GetShopDisplayStepIdx(_dShopPrd.Display.id);

            if (!_dShopPrd.Display.IsCountUnlimited && cntExist >= _dShopPrd.Display.buyCount)
            {
                UIOpener.OpenToastMessage("[TEST] 구매 가능 횟수 초과.");
                return;
            }
            
            if (_dShopPrd.stepIdx != stepExist)
            {
                UIOpener.OpenToastMessage("[TEST] 현재 Step 아님.");
                return;
            }
            
            // In-app priced products take a separate purchase path from products bought with
            // in-game currency.
            if (_dShopPrd.IsPriceInApp)
            {
                CallBuyTestInApp();
            }
            else
            {
                CallBuyShopPrd();
            }
        }

        /// <summary>
        /// Any display change anywhere refreshes this row, since a purchase may move the loop count
        /// or step of this product's display.
        /// </summary>
        public void OnWorldShopAnyDisplay(WorldEntity entity, Display value)
        {
            UpdateButtonState();
        }
    }
}
