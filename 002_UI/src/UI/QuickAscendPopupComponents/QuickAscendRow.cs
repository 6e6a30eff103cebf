/*
 * Builds one selectable row of a quick-ascend list. The row shows a base unit icon, one icon per
 * material slot as far as the slots go, and a result icon for the unit the base turns into. Init
 * stores the entity ids, then each Update method looks up world entities, takes a UnitIcon from
 * IconPool, parents it into its slot and hides its touch panel. Selection lives in IsSelected and
 * is pushed to the Animator bool "IsSelected" and, without firing events, to the Toggle. CleanUp
 * hands the created icons back to the pool.
 */
using GameData.JsonObject;
using System.Collections.Generic;
using System.Linq;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.QuickAscendPopupComponents
{
    public class QuickAscendRow : MonoBehaviour
    {
        public GameObject BaseUnitIconSlot;
        public int BaseUnitEid { get; protected set; }
        private UnitIcon _baseUnitIcon;
        /// <summary>
        /// Stays false until Init runs, so OnEnable leaves the animator alone while the row holds
        /// no data.
        /// </summary>
        private bool _isInitialized = false;

        public List<GameObject> MaterialUnitIconSlots;
        public IEnumerable<int> MaterialUnitEids { get; protected set; }
        private List<UnitIcon> _materialUnitIcons;

        public GameObject ResultUnitIconSlot;
        private UnitIcon _resultUnitIcon;

        public bool IsSelected { get; protected set; }
        public Toggle Toggle;
        public Animator Animator;

        /// <summary>
        /// Applies the stored selection to the animator again each time the row is re-enabled.
        /// </summary>
        private void OnEnable()
        {
            if (!_isInitialized) return;
            Animator.SetBool("IsSelected", IsSelected);
        }

        /// <summary>
        /// Selection is set before the icons are built. UpdateState comes last so the toggle
        /// matches IsSelected without raising its change event.
        /// </summary>
        public void Init(int baseUnitEid, IEnumerable<int> matUnitEids, bool isSelected)
        {
            _isInitialized = true;
            SetIsSelected(isSelected);
         
            BaseUnitEid = baseUnitEid;
            MaterialUnitEids = matUnitEids;
            UpdateBaseUnitIcon();
            UpdateMaterialUnitIcons();
            UpdateResultUnitIcon();
            UpdateState();
        }

        private void UpdateState()
        {
            if (Toggle.isOn != IsSelected)
                Toggle.SetIsOnWithoutNotify(IsSelected);
        }

        /// <summary>
        /// Takes the first UnitAscend entry whose baseUnitID equals the base unit's game-data id.
        /// It shows that entry's fixUnitID at the base unit's body level, so a matching entry is
        /// expected for every base unit shown.
        /// </summary>
        private void UpdateResultUnitIcon()
        {
            var baseUnitE = Contexts.World.GetEntityWithId(BaseUnitEid);
            var gdAscendInfo = 
                Contexts.GameData.GameData.GetList<UnitAscend>().
                Where(item => item.baseUnitID == baseUnitE.worldGDUnit.GDUnit.id).
                FirstOrDefault();

            _resultUnitIcon = (UnitIcon)UI.Icons.IconPool.Instance.Get("UnitIcon");
            _resultUnitIcon.Init(gdAscendInfo.fixUnitID, (int)baseUnitE.worldUnitBodyLevel.Value);
            _resultUnitIcon.TouchPanel.SetActive(false);

            _resultUnitIcon.transform.SetParent(ResultUnitIconSlot.transform, false);
            _resultUnitIcon.gameObject.SetActive(true);
            
            _resultUnitIcon.transform.SetAsLastSibling();
        }

        private void UpdateMaterialUnitIcons()
        {
            _materialUnitIcons = new List<UnitIcon>();
            // Stops at whichever runs out first: with 4 material ids and 3 slots, 3 icons are made
            // and the fourth id is ignored. Count and ElementAt walk the sequence again on each
            // pass, so MaterialUnitEids should not change while this runs.
            for (int i = 0; i < MaterialUnitEids.Count(); i++)
            {
                if (i >= MaterialUnitIconSlots.Count) break;

                var unitEid = MaterialUnitEids.ElementAt(i);
                var unitE = Contexts.World.GetEntityWithId(unitEid);
                UnitIcon unitIcon = (UnitIcon)UI.Icons.IconPool.Instance.Get("UnitIcon");
                unitIcon.Init(unitE.worldGDUnit.GDUnit.id, (int)unitE.worldUnitBodyLevel.Value);
                unitIcon.TouchPanel.SetActive(false);

                unitIcon.transform.SetParent(MaterialUnitIconSlots[i].transform, false);
                unitIcon.gameObject.SetActive(true);
                unitIcon.transform.SetAsLastSibling();
                _materialUnitIcons.Add(unitIcon);
            }
        }

        private void UpdateBaseUnitIcon()
        {
            var baseUnitE = Contexts.World.GetEntityWithId(BaseUnitEid);
            _baseUnitIcon = (UnitIcon)UI.Icons.IconPool.Instance.Get("UnitIcon");
            _baseUnitIcon.Init(baseUnitE.worldGDUnit.GDUnit.id, (int)baseUnitE.worldUnitBodyLevel.Value);
            _baseUnitIcon.TouchPanel.SetActive(false);

            _baseUnitIcon.transform.SetParent(BaseUnitIconSlot.transform, false);
            _baseUnitIcon.gameObject.SetActive(true);
            _baseUnitIcon.transform.SetAsLastSibling();
        }

        /// <summary>
        /// Init must have run first, since _materialUnitIcons is only created there. The icon
        /// fields keep their references after the icons are returned.
        /// </summary>
        public void CleanUp()
        {
            GameObjectPool<string, Icon>.Return(_baseUnitIcon);
            _materialUnitIcons.ForEach( icon =>
            {
                GameObjectPool<string, Icon>.Return(icon);
            });
            GameObjectPool<string, Icon>.Return(_resultUnitIcon);
        }

        /// <summary>
        /// The toggle already holds value when this fires, so UpdateState changes nothing unless
        /// the two disagree.
        /// </summary>
        public void OnToggleValuChanged(bool value)
        {
            SetIsSelected(value);
            UpdateState();
        }

        /// <summary>
        /// Updates only the flag and the animator; the toggle is synced separately by UpdateState.
        /// </summary>
        public void SetIsSelected(bool value)
        {
            IsSelected = value;
            Animator.SetBool("IsSelected", IsSelected);
        }
    }
}
