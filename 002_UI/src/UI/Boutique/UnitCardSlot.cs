/*
 * A grid slot that hosts at most one UnitCard, reparenting it under Slot. It forwards the card's
 * clicks as UnitCardSlotClickEvent, adding a touch sound for units outside the checked parties.
 * Status marks are switched by their setters, and each setter works out the shared Cover again.
 * Cards are attached with SetUnitCard and detached with UnsetUnitCard, which returns the card to
 * the caller. The click listener stays only on the current card.
 */
using System;
using UI.Badge;
using UI.UnitCard;
using UnityEngine;
using UnityEngine.Events;

namespace UI.Boutique
{
    [Serializable]
    public class UnitCardSettedEvent : UnityEvent<UnitCardSlot>
    {

    }

    [Serializable]
    public class UnitCardSlotClickEvent : UnityEvent<UnitCardSlot>
    {

    }

    public class UnitCardSlot : MonoBehaviour
    {

        private GameEnums.PartyType _partyType;

        private UnitCard.UnitCard _unitCard;

        public RectTransform RectTransform;

        public Transform Slot;
        public GameObject PartyJoinedIcon;
        public GameObject Cover;
        public GameObject CheckMark;
        public GameObject BannedMark;
        public GameObject AscendableMark;
        public GameObject LockIcon;
        public GameObject HashtagPointBonusTag;
        public GameObject JoinMark;
        public GameObject DefenseUnitMark;
        public GameObject UnselectableMark;

        public BadgeDot BadgeDot;

        [SerializeField] public UnitCardSettedEvent UnitCardSettedEvent;
        [SerializeField] public UnitCardSlotClickEvent UnitCardSlotClickEvent;

        /// <summary>
        /// Detaches from the card's click event so a card that outlives this slot no longer calls
        /// into it.
        /// </summary>
        void OnDestroy()
        {
            RemoveListener();
        }

        /// <summary>
        /// Scales Slot evenly on all three axes; 0.8 gives (0.8, 0.8, 0.8).
        /// </summary>
        public void SetSlotScale(float value)
        {
            Slot.localScale = new Vector3(value, value, value);
        }

        public void SetUnitCard(GameEnums.PartyType partyType, UnitCard.UnitCard unitCard)
        {
            // Removes the listener from any previous card first, so only the new card reports
            // clicks here.
            RemoveListener();

            _partyType = partyType;
            _unitCard = unitCard;
            _unitCard.name = "UnitCard";
            // worldPositionStays false makes the card take the slot's local layout instead of
            // keeping its world placement.
            _unitCard.transform.SetParent(Slot, false);
            // Moved to the first position among Slot's children, so later siblings draw over it.
            _unitCard.transform.SetAsFirstSibling();

            // The slot's badge dot replaces the card's own and starts switched off.
            _unitCard.BadgeDot = BadgeDot;
            if (_unitCard.BadgeDot != null)
                _unitCard.BadgeDot.SetManualOn(false);

            AddListener();

            // Fired after the listener is attached, so handlers see a fully set slot.
            UnitCardSettedEvent.Invoke(this);
        }

        private void AddListener()
        {
            _unitCard.ClickEvent.AddListener(OnUnitCardClickEvent);
        }

        private void RemoveListener()
        {
            if (_unitCard == null)
                return;

            _unitCard.ClickEvent.RemoveListener(OnUnitCardClickEvent);
        }

        private void OnUnitCardClickEvent(UnitCard.UnitCard unitCard)
        {
            UnitCardSlotClickEvent.Invoke(this);
            PlayWaitUnitCardClickSFX(unitCard);
        }

        private void PlayWaitUnitCardClickSFX(UnitCard.UnitCard kUnitCard)
        {
            // The touch sound plays only for units in none of the checked parties.
            if (IsPartyJoined(kUnitCard) == false)
                Controllers.AudioController.PlaySFX("UI_TOUCH", false);
        }

        private bool IsPartyJoined(UnitCard.UnitCard kUnitCard)
        {
            string strParty = string.Empty;
            WorldEntity partyEntity = null;
            bool blsContain = false;

            var unitId = kUnitCard.GetUnitEntity().id.Value;
            // Walks every PartyType value but checks only the four listed, skipping any party that
            // returns null. The result is true if the unit id is in any of them.
            foreach (GameEnums.PartyType type in Enum.GetValues(typeof(GameEnums.PartyType)))
            {
                switch (type)
                {
                    case GameEnums.PartyType.FF_DEFENSE:
                    case GameEnums.PartyType.Arena:
                    case GameEnums.PartyType.Defense:
                    case GameEnums.PartyType.Default:
                        strParty = type.ToString();
                        partyEntity = Contexts.WorldInstService.GetUserParty(strParty);
                        if (partyEntity != null && partyEntity.worldPartyUnitEids.Value.Contains(unitId))
                            blsContain = true;
                        break;
                }
            }

            return blsContain;
        }

        /// <summary>
        /// Returns the detached card, or null when the slot is empty. The card is not reparented or
        /// destroyed, so the caller decides what happens to it.
        /// </summary>
        public UnitCard.UnitCard UnsetUnitCard()
        {
            if (_unitCard == null)
                return null;

            RemoveListener();

            var card = _unitCard;
            _unitCard = null;
            return card;
        }

        public UnitCard.UnitCard GetUnitCard()
        {
            return _unitCard;
        }

        public void ShowPartyJoinedIcon(bool value)
        {
            PartyJoinedIcon.SetActive(value);
        }

        public void ShowHashtagPointBonusTag(bool value)
        {
            HashtagPointBonusTag.SetActive(value);
        }

        public bool IsCheckMarkActive()
        {
            return CheckMark.activeSelf;
        }

        public bool IsLockIconActive()
        {
            return LockIcon.activeSelf;
        }

        public void SetActiveCheckMark(bool value)
        {
            CheckMark.SetActive(value);
            UpdateCoverState();
        }

        public void SetActiveBannedMark(bool value)
        {
            BannedMark.SetActive(value);
            UpdateCoverState();
        }

        public void SetActiveAscendableMark(bool value)
        {
            AscendableMark.SetActive(value);
            UpdateCoverState();
        }

        public void SetActiveLockIcon(bool value)
        {
            LockIcon.SetActive(value);
            UpdateCoverState();
        }

        public void SetActiveJoinMark(bool value)
        {
            JoinMark.SetActive(value);
            UpdateCoverState();
        }

        public void SetActiveDefenseUnitMark(bool value)
        {
            DefenseUnitMark.SetActive(value);
            UpdateCoverState();
        }

        public void SetActiveUnselectableMark(bool value)
        {
            UnselectableMark.SetActive(value);
            UpdateCoverState();
        }

        /// <summary>
        /// The cover shows when any of the check, lock, join, defense, unselectable or ascendable
        /// marks is active. BannedMark is not among them, so on its own it leaves the cover hidden.
        /// </summary>
        private void UpdateCoverState()
        {
            if (CheckMark.activeSelf)
            {
                Cover.SetActive(true);
                return;
            }
            if (LockIcon.activeSelf)
            {
                Cover.SetActive(true);
                return;
            }
            if (JoinMark.activeSelf)
            {
                Cover.SetActive(true);
                return;
            }
            if (DefenseUnitMark.activeSelf)
            {
                Cover.SetActive(true);
                return;
            }
            if (UnselectableMark.activeSelf)
            {
                Cover.SetActive(true);
                return;
            }
            if (AscendableMark.activeSelf)
            {
                Cover.SetActive(true);
                return;
            }

            Cover.SetActive(false);
        }
    }
}
