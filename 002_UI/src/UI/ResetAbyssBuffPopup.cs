/*
 * Popup that pays a configured cost to reset the buffs of one abyss. Start reads the current abyss
 * number from the world and calls Init. Init stores that number and refreshes the cost display and
 * the reset button. A click sends the reset request. A successful answer is applied to the world
 * and then raises AbyssBuffResetedEvent.
 */
using UnityEngine;
using UnityEngine.Events;

namespace UI
{
    public class ResetAbyssBuffPopup : T2MenuUI
    {
        /// <summary>
        /// Sent as abyssNo in the reset request. It is set only through Init.
        /// </summary>
        private int _abyssNumber;

        public CostBoard CostBoard;
        public ButtonComponents.DarkableButton ResetBtn;

        public UnityEvent AbyssBuffResetedEvent;

        protected override void Start()
        {
            base.Start();
            Init(Contexts.World.worldInfiDgnAbyss.Number);
        }

        /// <summary>
        /// Can be called again to point the popup at another abyss. It re-reads the cost and
        /// redraws the button each time.
        /// </summary>
        public void Init(int abyssNumber)
        {
            _abyssNumber = abyssNumber;
            UpdateCostBoard();
            UpdateButton();
        }

        private void UpdateCostBoard()
        {
            GameData.JsonObject.ConstValu resetCost = Contexts.GameData.Get<GameData.JsonObject.ConstValu>("ABYSS_BUFF_RESET_COST");
            CostBoard.SetCost(resetCost.valuObj.CRN.Type, resetCost.valuObj.CRN.amount, false);
        }

        /// <summary>
        /// The button stays dark unless the world holds the consumable described by the
        /// "ABYSS_BUFF_RESET_COST" value.
        /// </summary>
        private void UpdateButton()
        {
            GameData.JsonObject.ConstValu resetCost = Contexts.GameData.Get<GameData.JsonObject.ConstValu>("ABYSS_BUFF_RESET_COST");
            ResetBtn.SetButtonState(Contexts.World.HasConsumable(resetCost.valuObj) ? global::ButtonComponents.DarkableButtonComponents.ButtonState.Enabled : global::ButtonComponents.DarkableButtonComponents.ButtonState.Disabled, false);
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        /// <summary>The reset button: "infidgn/resetBuff" for the abyss; its answer's buffs replace the world's.</summary>
        public void OnClickResetButton()
        {
            FF.UIOpener.OpenLoadingUI("infidgn/resetBuff");
            Contexts.Start.Server.CallSeqNoAPI("infidgn/resetBuff", new FF.Param.InfiDgnResetBuff { abyssNo = _abyssNumber }, HandleResetBuffResp);
        }

        /// <summary>
        /// The loading overlay is closed before the result is checked, so it goes away on failure
        /// too. On failure nothing else changes and the popup stays open. On success it also stays
        /// open, and listeners of AbyssBuffResetedEvent are told.
        /// </summary>
        private void HandleResetBuffResp(FENVOLIA.Backend.L3FuncRes l3FuncRes)
        {
            FF.UIOpener.CloseLoadingUI("infidgn/resetBuff");

            var res = FENVOLIA.Backend.FuncHelper.FuncResFromL3Res<FF.Res.InfiDgnResetBuff>(l3FuncRes);
            if (res.IsOK)
            {
                Contexts.World.ApplyChanges(res);
                Contexts.World.ReplaceWorldInfiDgnAbyssBuff(res.buffs);
                AbyssBuffResetedEvent.Invoke();
            }
        }
    }
}
