/*
 * Selects one of four main tabs on a toggle bar, then raises the executed event right after the
 * selection call returns.
 */
using System;
using System.Collections.Generic;
using ui;

namespace FF.Commands
{
    public class SelectMainTabCommand : Command
    {
        public SelectMainTabCommand(MainTabToggleBar mainTabToggleBar, MainTabIndex mainTabIndex)
        {
            _mainTabToggleBar = mainTabToggleBar;
            _mainTabIndex = mainTabIndex;

            // The index-to-action map is built per instance. An index missing from these four keys
            // makes Execute throw KeyNotFoundException before the executed event fires.
            _actions = new Dictionary<MainTabIndex, Action>()
            {
                {MainTabIndex.MAIN, () => { _mainTabToggleBar.SelectMainToggle(); }},
                {MainTabIndex.MANAGE, () => { _mainTabToggleBar.SelectManageToggle(); }},
                {MainTabIndex.VILLAGE, () => { _mainTabToggleBar.SelectVillageToggle(); }},
                {MainTabIndex.WORLD, () => { _mainTabToggleBar.SelectWorldToggle(); }},
            };
        }

        public override void Execute()
        {
            _actions[_mainTabIndex]();
            TriggerExecutedEvent();
        }

        private MainTabToggleBar _mainTabToggleBar;
        private MainTabIndex _mainTabIndex;
        private Dictionary<MainTabIndex, Action> _actions;
    }
}
