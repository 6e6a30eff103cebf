/*
 * A grid cell that holds one gear card as a child and shows select, lock and "new" markers. While
 * a card is set through SetGearCard, the slot listens to that gear's world entity and mirrors its
 * new-added flag on NewTag. UnsetGearCard drops that listener, so the two calls are paired.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.Blacksmith
{
    public class GearCardSlot : MonoBehaviour, IWorldConfNewAddedListener
    {
        protected GearCard _gearCard;
        
        public RectTransform RectTransform;
        public GameObject SelectMarkPanel;
        public GameObject LockPanel;

        public GameObject NewTag;

        int m_nSlotIndex;
        public int SlotIndex
        {
            get{ return m_nSlotIndex; }
        }

        public GearCard GetGearCard()
        {
            return _gearCard;
        }

        /// <summary>
        /// Expects a card to be set. The listener is removed only if the gear's entity still exists
        /// in the world.
        /// </summary>
        public void UnsetGearCard()
        {
            var e = Contexts.World.GetEntityWithId(_gearCard.GetGearEid());
            if(e != null)
                e.RemoveWorldConfNewAddedListener(this);
            
            _gearCard = null;
        }
        
        public void SetGearCard(GearCard card)
        {
            _gearCard = card;
            // Passing false keeps the card's local layout instead of its world position.
            // First-sibling order makes the slot's other children draw over the card.
            _gearCard.transform.SetParent(RectTransform, false);
            _gearCard.transform.SetAsFirstSibling();
            
            // Expects the gear entity to exist, unlike UpdateNewTag, which checks for null.
            Contexts.World.GetEntityWithId(_gearCard.GetGearEid()).AddWorldConfNewAddedListener(this);
            
            UpdateNewTag();
        }

        /// <summary>
        /// Places the card without subscribing to the new-added flag or updating NewTag, so NewTag
        /// keeps whatever state it had.
        /// </summary>
        public void SetGearCardByCollectBook(GearCard kCard)
        {
            _gearCard = kCard;
            _gearCard.transform.SetParent(RectTransform, false);
            _gearCard.transform.SetAsFirstSibling();
        }

        protected void UpdateNewTag()
        {
            var e =  Contexts.World.GetEntityWithId(_gearCard.GetGearEid());
            if (e == null)
                return;
            
            NewTag.SetActive(e.worldConfNewAdded.Value);
        }

        public void SetSlotScale(float value)
        {
            RectTransform.localScale = new Vector3(value, value, value);
        }

        public void CleanUp()
        {
        }

        public void SetActiveSelectMarkPanel(bool value)
        {
            SelectMarkPanel.SetActive(value);
        }

        public void SetActiveLockPanel(bool value)
        {
            LockPanel.SetActive(value);
        }

        /// <summary>
        /// The passed value is ignored; the flag is reread from the entity.
        /// </summary>
        public void OnWorldConfNewAdded(WorldEntity entity, bool value)
        {
            UpdateNewTag();
        }

        public void SetSlotIndex(int nIndex)
        {
            m_nSlotIndex = nIndex;
        }

        public void SetLocalPosition(Vector3 vecLocalPosition)
        {
            transform.localPosition = vecLocalPosition;
        }
    }
}
