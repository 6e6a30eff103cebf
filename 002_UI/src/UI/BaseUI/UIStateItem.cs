/*
 * Marks a GameObject with (type, state) tags that UIStateControl matches against its selected
 * values. The item keeps one disabled flag per type and stays active only while none of them is
 * set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI.BaseUI
{
    [Serializable]
    public class StateTag
    {
        public string type;
        public string state;

        public StateTag(string type, string state)
        {
            this.type = type;
            this.state = state;
        }
    }

    public class UIStateItem : MonoBehaviour
    {
        public List<StateTag> ListTags;

        /// <summary>
        /// A type with no entry counts as not disabled.
        /// </summary>
        Dictionary<string, bool> _disables = new Dictionary<string, bool>();

        bool IsDisabledBy(string type)
        {
            if (_disables.TryGetValue(type, out var ret))
            {
                return ret;
            }

            return false;
        }

        public void SetStateDisabled(string type, bool disabled)
        {
            _disables[type] = disabled;

            UpdateActive();
        }

        /// <summary>
        /// Any single type that disables the item hides it. An item tagged with both Tab and Mode
        /// shows only when both selections match it.
        /// </summary>
        private void UpdateActive()
        {
            var disabled = false;
            foreach (var kv in _disables)
            {
                if (kv.Value)
                {
                    disabled = true;
                    break;
                }
            }
            
            this.gameObject.SetActive(!disabled);
        }

        public bool HasType(string type)
        {
            foreach (var tag in ListTags)
            {
                if (type == tag.type)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Checks every tag pair, so one item can list several states of the same type and show for
        /// each of them.
        /// </summary>
        public bool HasState(string stateType, string state)
        {
            foreach (var tag in ListTags)
            {
                if (stateType == tag.type && state == tag.state)
                    return true;
            }

            return false;
        }
    }
}
