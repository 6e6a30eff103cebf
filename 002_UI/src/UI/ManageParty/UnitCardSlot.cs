/*
 * A party slot that holds one unit card and keeps its NEW tag in step with the card's unit entity.
 * ReplaceUnitCard swaps cards, reparents the new card into Slot, and moves the new-added listener
 * from the old entity to the new one. OnDestroy removes the last listener. The lock button shows a
 * different unlock toast for field slots and standby slots.
 */
using Random = UnityEngine.Random;
using UnityEngine;
using UI.UnitCard;
using System;
using GameData.JsonObject;

namespace UI.ManageParty
{
    public class UnitCardSlot : MonoBehaviour, IUnitCardSlot, IWorldConfNewAddedListener
    {
        // Unit card and drop handler related
        private UnitCard.UnitCard _unitCard;
        public Transform Slot;
        public DropHandler DropHandler;
        public GameObject JoinMark;
        public GameObject NewTag;
        public GameObject LockPanel;
        public GameObject BannedMark;
        public Rigidbody2D Rigidbody2D;
        public bool IsInFieldSlot = false;

        public UnitCard.UnitCard GetUnitCard()
        {
            return _unitCard;
        }

        public UnitCard.UnitCard ReplaceUnitCard(UnitCard.UnitCard unitCard, string partyID="")
        {
            // Must run before _unitCard is overwritten, so the old card's entity stops calling
            // this slot.
            RemoveListener();
            UnitCard.UnitCard old = _unitCard;
            _unitCard = unitCard;

            // Passing null empties the slot; either way the previous card is returned.
            if (_unitCard == null)
            {
                OnUnitCardReplacedEvent();
                return old;
            }

            // Reparents with an identity local transform, so the card sits in the slot whatever
            // its earlier parent, scale or rotation.
            _unitCard.transform.SetParent(Slot, false);
            _unitCard.transform.localPosition = new Vector3(0, 0, 0);
            _unitCard.transform.localRotation = Quaternion.Euler(0, 0, 0);
            _unitCard.transform.localScale = new Vector3(1, 1, 1);
            OnUnitCardReplacedEvent();

            WorldEntity unitEntity = _unitCard.GetUnitEntity();
            // partyID defaults to the empty string when no party is given.
            SetUnitStatEntity(Contexts.WorldUnitHelperService.GetUnitStatEntity(unitEntity.id.Value, partyID));

            if (NewTag != null)
            {
                // NewTag is optional; when present it starts from the entity's current flag, and
                // later OnWorldConfNewAdded calls update it.
                NewTag.SetActive(_unitCard.GetUnitEntity().worldConfNewAdded.Value);
            }

            _unitCard.GetUnitEntity().AddWorldConfNewAddedListener(this);

            return old;
        }

        private void OnDestroy()
        {
            RemoveListener();
        }

        private void RemoveListener()
        {
            // Skips the removal when the card, its entity or the entity's enabled state is gone.
            if (_unitCard != null && _unitCard.GetUnitEntity() != null && _unitCard.GetUnitEntity().isEnabled)
            {
                _unitCard.GetUnitEntity().RemoveWorldConfNewAddedListener(this, true);
            }
        }

        public void OnUnitCardReplacedEvent()
        {
            
        }

        public void SetUnitStatEntity(WorldEntity unitStatEntity)
        {
            
        }

        public DropHandler GetDropHandler()
        {
            return this.DropHandler;
        }

        public void OnClickLock()
        {
            // Field slots and standby slots use different unlock keys for the toast.
            if (IsInFieldSlot)
            {
                FF.UIOpener.OpenRequireUnlockToastMessage("field_deck_slot");
                return;
            }
            FF.UIOpener.OpenRequireUnlockToastMessage("standby_deck_slot");
        }

        public void OnWorldConfNewAdded(WorldEntity entity, bool value)
        {
            if (NewTag == null)
            {
                return;
            }

            NewTag.SetActive(value);
        }
    }
}
