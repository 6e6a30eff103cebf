using System;
using UnityEngine;

namespace UI.HallComponent
{
    /// <summary>
    /// Converts the unit to another faction: a faction button picks the faction, the convert
    /// button sends "unit/convert" (WorldContext.CallUnitConvert), and a successful conversion
    /// raises DoConvertTypeEvent and closes the popup.
    /// </summary>
    public class ConvertPopup : T2MenuUI
    {
        public event EventHandler DoConvertTypeEvent;

        private int _unitEid = -1;
        private GameEnums.Faction _selectedFaction = GameEnums.Faction.None;

        public void Init(int unitEid)
        {
            _unitEid = unitEid;
            _selectedFaction = GameEnums.Faction.None;
        }

        /// <summary>
        /// The button's faction, by its GameEnums.Faction name.
        /// </summary>
        public void OnClickFactionButton(string faction)
        {
            _selectedFaction = (GameEnums.Faction) Enum.Parse(typeof(GameEnums.Faction), faction);
        }

        public void OnClickConvertButton()
        {
            if (_selectedFaction == GameEnums.Faction.None)
            {
                return;
            }

            var unitE = Contexts.World.GetEntityWithId(_unitEid);
            Contexts.World.CallUnitConvert(unitE.worldUnitGuid.Value, _selectedFaction, res =>
            {
                DoConvertTypeEvent?.Invoke(this, EventArgs.Empty);
                Close();
            });
        }

        public void OnClickCancelButton()
        {
            Close();
        }
    }
}
