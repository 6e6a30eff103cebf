using System.Collections.Generic;
using UnityEngine;

namespace UI.Unit
{
    /// <summary>
    /// Detail window of one unit, with a basic tab and an equipment tab. The opener names the
    /// party the stats are read for, the unit shown, and the unit list it was opened from.
    /// </summary>
    public class UnitDetailInfo : T1MenuUI
    {
        public enum TabType
        {
            Basic,
            Equipment,
            Gear = Equipment,
        }

        public Animator TabAnimator;
        public LevelUpButton LevelUpButton;
        public WornEquipInfo WornEquipInfo;
        public GameObject BasicTabSelected;
        public GameObject EquipmentTabSelected;

        public TabType ActiveTabType { get; set; }
        public string PartyID { get; private set; }
        public bool IsFixed { get; private set; }

        private int _unitEid = -1;
        private List<int> _unitEids;

        public void Init(string partyID, int unitEid, List<int> unitEids = null)
        {
            IsFixed = false;
            SetUnit(partyID, unitEid, unitEids);
        }

        /// <summary>
        /// Like Init, for a unit that is only looked at: the list is kept as given.
        /// </summary>
        public void FixedInit(string partyID, int unitEid, List<int> unitEids)
        {
            IsFixed = true;
            SetUnit(partyID, unitEid, unitEids);
        }

        public int GetUnitEid()
        {
            return _unitEid;
        }

        public List<int> GetUnitEids()
        {
            return _unitEids;
        }

        /// <summary>
        /// The level-up button's press (the button takes presses only while the player can pay the level): the unit goes
        /// up a level at once, and the level it had before the first of the presses is kept (WorldUnitOldLevel) until
        /// they rest, when UnitLevelCommitSystem sends the change (unit/levelUp).
        /// </summary>
        public void OnClickLevelUpButton()
        {
            var unitE = Contexts.World.GetEntityWithId(_unitEid);
            int level = unitE.worldUnitBodyLevel.Value;
            int oldLevel = unitE.hasWorldUnitOldLevel ? unitE.worldUnitOldLevel.OldLevel : level;
            unitE.ReplaceWorldUnitOldLevel(unitE.worldUnitGuid.Value, oldLevel, Time.realtimeSinceStartup);
            unitE.ReplaceWorldUnitBodyLevel(level + 1);
        }

        public void SetActiveTab(TabType tabType)
        {
            ActiveTabType = tabType;
            if (TabAnimator != null)
            {
                TabAnimator.SetTrigger(tabType.ToString());
            }
        }

        public void SetSelectedTabButton(TabType tabType)
        {
            if (BasicTabSelected != null) BasicTabSelected.SetActive(tabType == TabType.Basic);
            if (EquipmentTabSelected != null) EquipmentTabSelected.SetActive(tabType == TabType.Equipment);
        }

        private void SetUnit(string partyID, int unitEid, List<int> unitEids)
        {
            PartyID = partyID;
            _unitEid = unitEid;
            _unitEids = unitEids ?? new List<int> { unitEid };
            if (WornEquipInfo != null)
            {
                WornEquipInfo.SetUnitEid(unitEid);
            }
            if (LevelUpButton != null)
            {
                LevelUpButton.UnsetUnitEid();
                LevelUpButton.SetUnitEid(unitEid);
            }
        }
    }
}
