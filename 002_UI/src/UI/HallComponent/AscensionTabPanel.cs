using System.Collections.Generic;
using System.Linq;
using UI.IconGrids;
using UnityEngine;

namespace UI.HallComponent
{
    /// <summary>
    /// Hall tab for ascension: the first unit picked is the base, the units picked after it are
    /// its materials.
    /// </summary>
    public class AscensionTabPanel : MonoBehaviour
    {
        public UnitIconGrid UnitIconGrid;

        private int _baseUnitEid = -1;
        private readonly List<int> _materialUnitEids = new List<int>();

        public void OnEnable()
        {
            UnitIconGrid.Init();
            UnitIconGrid.IconClickEvent.AddListener(OnClickIcon);
            UnitIconGrid.SetUnitEids(Contexts.World.GetGroup(WorldMatcher.AllOf(WorldMatcher.WorldUserOwned, WorldMatcher.WorldUnitGuid)).GetEntities().Select(e => e.id.Value).ToList());
            UnitIconGrid.SetMemberUnitEids(Contexts.WorldInstService.GetUserParty("Default").worldPartyUnitEids.Value);
        }

        public void OnDisable()
        {
            UnitIconGrid.IconClickEvent.RemoveListener(OnClickIcon);
            UnitIconGrid.CleanUp();
            _baseUnitEid = -1;
            _materialUnitEids.Clear();
        }

        public int GetBaseUnitEid()
        {
            return _baseUnitEid;
        }

        public List<int> GetMaterialUnitEids()
        {
            return _materialUnitEids;
        }

        /// <summary>
        /// The ascend button: the picked base and materials go to the ascension service ("unit/ascendV2"); once
        /// answered the picks are cleared and the grid shows the units as they are now.
        /// </summary>
        public void OnClickAscendButton()
        {
            if (_baseUnitEid < 0)
            {
                FF.UIOpener.OpenToastMessage("Ascension_SystemPopup_NeedBasecard");
                return;
            }
            var set = new Meta.AscensionServiceComponents.AscendableUnitSet { BaseUnitEid = _baseUnitEid, MaterialUnitEids = new List<int>(_materialUnitEids) };
            new Meta.AscensionService().Ascend(set, res =>
            {
                _baseUnitEid = -1;
                _materialUnitEids.Clear();
                UnitIconGrid.SetUnitEids(Contexts.World.GetGroup(WorldMatcher.AllOf(WorldMatcher.WorldUserOwned, WorldMatcher.WorldUnitGuid)).GetEntities().Select(e => e.id.Value).ToList());
                UnitIconGrid.SetSelectedUnitEids(new List<int>());
            });
        }

        /// <summary>
        /// With no base, the clicked unit becomes the base; clicking the base clears the picks;
        /// any other unit is added to or dropped from the materials.
        /// </summary>
        public void OnClickIcon(int index)
        {
            int unitEid = UnitIconGrid.GetUnitEids().ElementAt(index);
            if (_baseUnitEid < 0)
            {
                _baseUnitEid = unitEid;
            }
            else if (_baseUnitEid == unitEid)
            {
                _baseUnitEid = -1;
                _materialUnitEids.Clear();
            }
            else if (!_materialUnitEids.Remove(unitEid))
            {
                _materialUnitEids.Add(unitEid);
            }
            var selected = new List<int>(_materialUnitEids);
            if (_baseUnitEid >= 0)
            {
                selected.Insert(0, _baseUnitEid);
            }
            UnitIconGrid.SetSelectedUnitEids(selected);
        }
    }
}
