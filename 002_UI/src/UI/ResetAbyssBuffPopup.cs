using UnityEngine;
using UnityEngine.Events;

namespace UI
{
    /// <summary>
    /// Popup for resetting abyss buffs; shows the cost and enables the button only when the player
    /// can pay it.
    /// </summary>
    public class ResetAbyssBuffPopup : T2MenuUI
    {
        private int _abyssNumber;

        public CostBoard CostBoard;
        public ButtonComponents.DarkableButton ResetBtn;

        public UnityEvent AbyssBuffResetedEvent;

        protected override void Start()
        {
            base.Start();
            // Reads the current abyss number from the world state on start.
            Init(Contexts.World.worldInfiDgnAbyss.Number);
        }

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

        private void UpdateButton()
        {
            GameData.JsonObject.ConstValu resetCost = Contexts.GameData.Get<GameData.JsonObject.ConstValu>("ABYSS_BUFF_RESET_COST");
            // Disabled when the world lacks the configured reset cost.
            ResetBtn.SetButtonState(Contexts.World.HasConsumable(resetCost.valuObj) ? global::ButtonComponents.DarkableButtonComponents.ButtonState.Enabled : global::ButtonComponents.DarkableButtonComponents.ButtonState.Disabled, false);
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }
    }
}
