/*
 * Selects either the ascension tab or the reset tab of a hall, chosen by a tab string, and then
 * signals that the command has executed.
 */
using BaseAnimationToggleComponents = UI.BaseAnimationToggleComponents;
using UI;

namespace FF.Commands
{
    public class SelectTabInHallCommand : Command
    {
        public SelectTabInHallCommand(Hall hall, string tabType)
        {
            _hall = hall;
            _tabType = tabType;
        }

        public override void Execute()
        {
            // Only the exact strings "ascend" and "reset" select a tab; any other value selects
            // nothing, yet the executed event still fires.
            if (_tabType == "ascend")
            {
                _hall.AscensionTabToggle.SetToggleState(BaseAnimationToggleComponents.ToggleState.Selected, false);
            }
            else if (_tabType == "reset")
            {
                _hall.ResetTabToggle.SetToggleState(BaseAnimationToggleComponents.ToggleState.Selected, false);
            }

            TriggerExecutedEvent();
        }

        private Hall _hall;
        private string _tabType;
    }
}
