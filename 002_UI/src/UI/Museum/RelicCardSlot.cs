/*
 * A museum UI slot holds one relic card as a child and shows selection and lock marks. It also
 * shows a "new" tag that follows the worldConfNewAdded flag on the relic's world entity.
 * SetRelicCard must come before UnsetRelicCard, because both read the card's relic id, and
 * UpdateNewTag does too. While registered, the entity calls back into OnWorldConfNewAdded, which
 * refreshes the tag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
namespace UI.Museum
{
    /// <summary>
    /// Implements the listener interface so a relic entity can notify this slot when its new-added
    /// flag changes.
    /// </summary>
    public class RelicCardSlot : MonoBehaviour, IWorldConfNewAddedListener
    {
        //--------------------------------------------------------------------//
        public RectTransform RectTransform = null;
        
        public GameObject SelectedMarkPanel = null;

        public GameObject LockPanel = null;

        public GameObject NewTag = null;
        //--------------------------------------------------------------------//
        protected RelicCard _relicCard = null;

        //--------------------------------------------------------------------//

        private int m_nSlotIndex = 0;
        /// <summary>
        /// Read-only here; the value is assigned only through SetSlotIndex.
        /// </summary>
        public int SlotIndex
        {
            get {
                return m_nSlotIndex;
            }
        }

        //--------------------------------------------------------------------//
        public RelicCard GetRelicCard()
        {
            return _relicCard;
        }

        /// <summary>
        /// Passing true for bOffAddedListener skips registration, so the new tag is set once now
        /// and not refreshed on later flag changes.
        /// </summary>
        public void SetRelicCard(RelicCard card, bool bOffAddedListener = false)
        {
            _relicCard = card;

            // add & reset local transform
            _relicCard.transform.SetParent(RectTransform, false);

            // Putting the card first in sibling order draws it beneath any other children of
            // RectTransform.
            _relicCard.transform.SetAsFirstSibling();

            if(!bOffAddedListener)
            {
                // add entity listener
                Contexts.World.GetEntityWithId(_relicCard.GetRelicEid())
                    .AddWorldConfNewAddedListener(this);
            }
            
            UpdateNewTag();
        }
        
        /// <summary>
        /// Unregisters only if the entity still exists; the card object itself is not reparented or
        /// destroyed, only forgotten.
        /// </summary>
        public void UnsetRelicCard()
        {
            // remove entity listener
            WorldEntity relicEntity = Contexts.World.GetEntityWithId(_relicCard.GetRelicEid());
            if (relicEntity != null)
            {
                relicEntity.RemoveWorldConfNewAddedListener(this, true);
            }
            _relicCard = null;
        }
        //--------------------------------------------------------------------//
        public void SetActiveSelectMarkPanel(bool value)
        {
            SelectedMarkPanel.SetActive(value);
        }
        //--------------------------------------------------------------------//
        public void SetActiveLockPanel(bool value)
        {
            LockPanel.SetActive(value);
        }
        //--------------------------------------------------------------------//
        public void SetSlotScale(float value)
        {
            // Scales all three axes equally, so a value of 0.8 gives (0.8, 0.8, 0.8).
            RectTransform.localScale = new Vector3(value, value, value);
        }
        //--------------------------------------------------------------------//
        public void CleanUp()
        {
            
        }

        //--------------------------------------------------------------------//
        protected void UpdateNewTag()
        {
            // If the entity no longer exists, the tag keeps its current state.
            WorldEntity relicEntity = Contexts.World.GetEntityWithId(_relicCard.GetRelicEid());
            if( relicEntity == null)
                return;

            NewTag.SetActive(relicEntity.worldConfNewAdded.Value);
        }
        
        //--------------------------------------------------------------------//
        // implement OnWorldConfNewAdded
        public void OnWorldConfNewAdded(WorldEntity entity, bool value)
        {
            // The value argument is ignored; the tag is re-read from the entity instead.
            UpdateNewTag();
        }

        //--------------------------------------------------------------------//
        public void SetSlotIndex(int nIndex)
        {
			m_nSlotIndex = nIndex;
        }

        //--------------------------------------------------------------------//
        public void SetLocalPosition(Vector3 vecLocalPosition)
        {
            // Moves this component's own transform, while SetSlotScale acts on the RectTransform
            // field.
            transform.localPosition = vecLocalPosition;
        }
    }
    //--------------------------------------------------------------------//
}    //    namespace UI.Museum
