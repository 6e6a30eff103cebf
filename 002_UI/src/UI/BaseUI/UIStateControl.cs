/*
 * Drives named state switches that show or hide child UIStateItem objects. Each StateControl holds
 * a StateType and a SelectedValue that is set in the inspector or through SetStateValue. Every
 * frame, Update compares each control with the value it last applied. On a change it hides the
 * child items of that type whose tags do not match, fires the control's event, records the new
 * value as applied, and refreshes Candidates from the children's tags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UI.BaseUI
{
    [Serializable]
    public class StateControl
    {
        public delegate void OnSelectedValueChangeDelegate(string newVal);

        public string StateType;

        /// <summary>
        /// The value last applied. It starts as an empty string, so any non-null SelectedValue that
        /// differs from it is picked up on the first Update.
        /// </summary>
        private string _selectedValue;
        public string SelectedValue;
        public event OnSelectedValueChangeDelegate OnSelectedValueChange;

        public string[] Candidates;

        StateControl()
        {
            _selectedValue = "";
        }

        public bool IsDirty()
        {
            // A null SelectedValue is never dirty, so nulling it changes nothing.
            return SelectedValue != null && !_selectedValue.Equals(SelectedValue);
        }

        public void TriggerSelectedValueChanged()
        {
            OnSelectedValueChange?.Invoke(SelectedValue);
        }

        public void ClearDirty()
        {
            if (!IsDirty())
            {
                return;
            }

            _selectedValue = SelectedValue;
        }
    }

    public class UIStateControl : MonoBehaviour
    {
        public List<StateControl> Controls;

        private Dictionary<string, StateControl> _dictCtrls;

        private void Awake()
        {
            _dictCtrls = new Dictionary<string, StateControl>();

            foreach (var ctrl in Controls)
            {
                // If two controls share a StateType, the later one wins for SetStateValue, but
                // Update still checks both.
                _dictCtrls[ctrl.StateType] = ctrl;
                ctrl.Candidates = FindCandidates(ctrl.StateType).ToArray();
            }
        }

        private void Update()
        {
            foreach (var ctrl in Controls)
            {
                if (ctrl.IsDirty())
                {
                    // Children are updated before the event fires, so handlers already see the new
                    // visibility.
                    SelectedValueChanged(ctrl.StateType, ctrl.SelectedValue);

                    ctrl.TriggerSelectedValueChanged();
                    ctrl.ClearDirty();

                    // Recomputed after each change. GetComponentsInChildren with true also finds
                    // inactive items, so hidden states stay listed.
                    ctrl.Candidates = FindCandidates(ctrl.StateType).ToArray();
                }
            }
        }

        public void SetStateValue(string stateType, string stateValue)
        {
            // A StateType that is not registered is ignored.
            if (!_dictCtrls.TryGetValue(stateType, out var ctrl))
                return;

            ctrl.SelectedValue = stateValue;
        }

        IEnumerable<string> FindCandidates(string stateType)
        {
            var candidates = new HashSet<string>();
            var stateItems = GetComponentsInChildren<UIStateItem>(true);
            foreach (var stateItem in stateItems)
            {
                foreach (var tag in stateItem.ListTags)
                {
                    if (tag.type == stateType)
                    {
                        candidates.Add(tag.state);
                    }
                }
            }

            return candidates;
        }

        private void SelectedValueChanged(string stateType, string newVal)
        {
            // A null or empty value leaves the items as they are, yet Update still records it as
            // applied.
            if (String.IsNullOrEmpty(newVal))
                return;

            var stateItems = GetComponentsInChildren<UIStateItem>(true);
            foreach (var stateItem in stateItems)
            {
                if (stateItem.HasType(stateType) == false)
                    continue;

                // Example: type "Tab" set to "Shop". An item tagged Tab/Shop is enabled for Tab,
                // an item tagged Tab/Bag is disabled, and an item with no Tab tag is skipped.
                stateItem.SetStateDisabled(stateType, stateItem.HasState(stateType, newVal) == false);
            }
        }
    }
}
