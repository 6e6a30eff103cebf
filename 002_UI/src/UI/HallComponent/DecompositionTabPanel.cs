using System.Collections.Generic;
using System.Linq;
using UI.IconGrids;
using UnityEngine;

namespace UI.HallComponent
{
    /// <summary>
    /// Hall tab that lists the units that may be decomposed and keeps the ones the player picks.
    /// </summary>
    public class DecompositionTabPanel : MonoBehaviour
    {
        public UnitIconGrid UnitIconGrid;

        private readonly List<int> _selectedUnitEids = new List<int>();

        public void OnEnable()
        {
            UnitIconGrid.Init();
            UnitIconGrid.IconClickEvent.AddListener(OnClickIcon);
            UnitIconGrid.SetUnitEids(GetSelectableUnitEids().ToList());
            UnitIconGrid.SetMemberUnitEids(Contexts.WorldInstService.GetUserParty("Default").worldPartyUnitEids.Value);
        }

        public void OnDisable()
        {
            UnitIconGrid.IconClickEvent.RemoveListener(OnClickIcon);
            UnitIconGrid.CleanUp();
            _selectedUnitEids.Clear();
        }

        /// <summary>
        /// Units up to the highest grade that may be decomposed, outside the Default party.
        /// </summary>
        public IEnumerable<int> GetSelectableUnitEids()
        {
            var partyEids = Contexts.WorldInstService.GetUserParty("Default").worldPartyUnitEids.Value;
            return Contexts.World.GetGroup(WorldMatcher.AllOf(WorldMatcher.WorldUserOwned, WorldMatcher.WorldUnitGuid)).GetEntities()
                .Where(e => e.worldGDUnit.GDUnit.GradeName <= GameEnums.GradeConvert.MaxUnitGradeForDisassem && !partyEids.Contains(e.id.Value))
                .Select(e => e.id.Value);
        }

        public List<int> GetSelectedUnitEids()
        {
            return _selectedUnitEids;
        }

        /// <summary>
        /// A click picks the unit, a second click on it drops it again.
        /// </summary>
        public void OnClickIcon(int index)
        {
            int unitEid = UnitIconGrid.GetUnitEids().ElementAt(index);
            if (!_selectedUnitEids.Remove(unitEid))
            {
                _selectedUnitEids.Add(unitEid);
            }
            UnitIconGrid.SetSelectedUnitEids(_selectedUnitEids);
        }
    }
}
