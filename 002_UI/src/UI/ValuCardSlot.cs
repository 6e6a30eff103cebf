/*
 * Holds a reference to the card placed in a slot, and scales and parents cards through its Slot
 * transform.
 */
using UnityEngine;

#pragma warning disable CS0618 // Type or member is obsolete

namespace UI {
    public class ValuCardSlot : MonoBehaviour {
        public RectTransform Slot;
        protected ValuCard _card;

        public void SetSlotScale(float value) {
            Slot.localScale = new Vector3(value, value, value);
        }

        public void UnsetCard() {
            _card = null;
        }

        public void SetCard(ValuCard card) {
            _card = card;
            // With false, SetParent keeps the card's local position, rotation and scale relative
            // to Slot instead of preserving its world placement.
            card.transform.SetParent(Slot, false);
        }

        public ValuCard GetCard() {
            return _card;
        }

        /// <summary>
        /// Like UnsetCard, this only drops the reference; the card object is neither destroyed nor
        /// detached.
        /// </summary>
        public void CleanUp() {
            _card = null;
        }
    }
}
