/*
 * Reuses IconSlot objects through a stack. Get pops a returned slot, or instantiates the prefab
 * and deactivates the new object, so callers get an inactive slot either way. Return cleans the
 * slot up first, then stores it inactive under the pool's own transform.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI.IconSlots
{
    public class IconSlotPool : MonoBehaviour
    {
        public GameObject IconSlotPrefab;

        protected Stack<IconSlot> _iconSlots = new Stack<IconSlot>();

        public IconSlot Get()
        {
            IconSlot result;
            if (_iconSlots.Count > 0)
            {
                result = _iconSlots.Pop();
            }
            else
            {
                var newObj = Instantiate(IconSlotPrefab);
                result = newObj.GetComponent<IconSlot>();
                newObj.SetActive(false);
            }

            return result;
        }
        public void Return(IconSlot slot)
        {
            slot.CleanUp();
            _iconSlots.Push(slot);

            slot.gameObject.SetActive(false);
            // Passing false keeps the slot's local layout values and lets the world position
            // change under the new parent.
            slot.transform.SetParent(transform, worldPositionStays: false);
        }
    }
}
