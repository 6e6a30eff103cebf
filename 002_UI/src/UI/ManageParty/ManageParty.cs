using System;
using System.Collections.Generic;
using System.Linq;
using FF;
using Meta;
using UnityEngine;
using UnityEngine.Events;

namespace UI.ManageParty
{
    /// <summary>
    /// Party editor. The party's slots (FieldSlots, in party order) hold the member cards, the
    /// bench (BenchContent) holds every other owned unit. Tapping a bench card puts the unit into
    /// the first empty slot, tapping a member card sends it back to the bench. Save sends the slots
    /// to the server (party/setUnits); Revert goes back to the last saved members; Enter saves
    /// unsaved changes and raises EnterBattleEvent when IsBattleEnterable allows it. Leaving with
    /// unsaved changes asks whether to save them first.
    /// </summary>
    public class ManageParty : T1MenuUI
    {
        [Flags]
        public enum ButtonFlag
        {
            NONE = 0,
            REVERT = 1,
            SAVE = 2,
            ENTER = 4,
        }

        public List<UnitCardSlot> FieldSlots;
        public Transform BenchContent;
        public GameObject RevertButton;
        public GameObject SaveButton;
        public GameObject EnterButton;

        public event EventHandler EnterBattleEvent;
        public Func<bool> IsBattleEnterable = () => true;

        private string _partyID;
        private List<int> _savedUnitEids = new List<int>();
        private List<int> _unitEids = new List<int>();
        private readonly List<UnitCard.UnitCard> _cards = new List<UnitCard.UnitCard>();
        private PrefabAsset _pfUnitCard;

        public void Open(string partyID)
        {
            _partyID = partyID;
            WorldEntity party = Contexts.World.GetUserParty(partyID);
            _savedUnitEids = party != null && party.hasWorldPartyUnitEids
                ? new List<int>(party.worldPartyUnitEids.Value)
                : new List<int>();
            _unitEids = new List<int>(_savedUnitEids);
            while (_unitEids.Count < FieldSlots.Count)
            {
                _unitEids.Add(-1);
            }
            UpdateContent();
        }

        public void ShowButton(ButtonFlag flags)
        {
            RevertButton?.SetActive((flags & ButtonFlag.REVERT) != 0);
            SaveButton?.SetActive((flags & ButtonFlag.SAVE) != 0);
            EnterButton?.SetActive((flags & ButtonFlag.ENTER) != 0);
        }

        private bool IsChanged()
        {
            var saved = new List<int>(_savedUnitEids);
            while (saved.Count < _unitEids.Count)
            {
                saved.Add(-1);
            }
            return !saved.SequenceEqual(_unitEids);
        }

        private void UpdateContent()
        {
            ClearCards();

            for (int i = 0; i < FieldSlots.Count; ++i)
            {
                int eid = i < _unitEids.Count ? _unitEids[i] : -1;
                var slot = FieldSlots[i];
                slot.IsInFieldSlot = true;
                if (eid < 0)
                {
                    slot.ReplaceUnitCard(null, _partyID);
                    continue;
                }
                int slotIndex = i;
                slot.ReplaceUnitCard(CreateCard(eid, slot.Slot, () => RemoveFromParty(slotIndex)), _partyID);
            }

            if (BenchContent == null)
            {
                return;
            }
            foreach (WorldEntity unitE in Contexts.WorldUnitHelperService.GetPlayerUnits().GetEntities())
            {
                int eid = unitE.id.Value;
                if (_unitEids.Contains(eid))
                {
                    continue;
                }
                CreateCard(eid, BenchContent, () => AddToParty(eid));
            }
        }

        private UnitCard.UnitCard CreateCard(int unitEid, Transform parent, UnityAction onClick)
        {
            if (_pfUnitCard == null)
            {
                _pfUnitCard = Contexts.Meta.AssetService.LoadAssetPrefab("ui_unitcard", "UnitCard");
            }
            WorldEntity unitE = Contexts.World.GetEntityWithId(unitEid);
            var card = _pfUnitCard.CreateInst(parent, false).GetComponent<UnitCard.UnitCard>();
            card.SetUnitEntity(unitE);
            card.SetUIStatEntity(Contexts.WorldUnitHelperService.GetUnitStatEntity(unitEid, _partyID));
            if (card.ClickEvent == null)
            {
                card.ClickEvent = new UnitCard.UnitCardClickEvent();
            }
            card.ClickEvent.AddListener(_ => onClick());
            _cards.Add(card);
            return card;
        }

        private void ClearCards()
        {
            foreach (var slot in FieldSlots)
            {
                slot.ReplaceUnitCard(null, _partyID);
            }
            foreach (var card in _cards)
            {
                if (card != null)
                {
                    Destroy(card.gameObject);
                }
            }
            _cards.Clear();
        }

        private void AddToParty(int unitEid)
        {
            int index = _unitEids.IndexOf(-1);
            if (index < 0 || index >= FieldSlots.Count)
            {
                UIOpener.OpenToastMessage("TOASTMSG_PARTY_FULL");
                return;
            }
            _unitEids[index] = unitEid;
            UpdateContent();
        }

        private void RemoveFromParty(int slotIndex)
        {
            _unitEids[slotIndex] = -1;
            UpdateContent();
        }

        private void Save()
        {
            var unitGuids = _unitEids
                .Select(eid => eid >= 0 ? Contexts.World.GetEntityWithId(eid).worldUnitGuid.Value : string.Empty)
                .ToList();
            Contexts.World.CallPartySetUnits(_partyID, unitGuids);
            _savedUnitEids = new List<int>(_unitEids);
        }

        public void OnClickRevertButton()
        {
            _unitEids = new List<int>(_savedUnitEids);
            while (_unitEids.Count < FieldSlots.Count)
            {
                _unitEids.Add(-1);
            }
            UpdateContent();
        }

        public void OnClickSaveButton()
        {
            if (IsChanged())
            {
                Save();
            }
        }

        public void OnClickEnterButton()
        {
            if (IsBattleEnterable != null && !IsBattleEnterable())
            {
                return;
            }
            if (IsChanged())
            {
                Save();
            }
            EnterBattleEvent?.Invoke(this, EventArgs.Empty);
        }

        public void OnClickBackButton()
        {
            if (!IsChanged())
            {
                Close();
                return;
            }

            UIOpener.OpenMenuUI("ui_manageparty", "ManagePartySavePopup", go =>
            {
                var popup = go.GetComponent<ManagePartySavePopup>();
                if (popup.ExitEvent == null) popup.ExitEvent = new UnityEvent();
                if (popup.SaveNExitEvent == null) popup.SaveNExitEvent = new UnityEvent();
                popup.ExitEvent.AddListener(() =>
                {
                    popup.Close();
                    Close();
                });
                popup.SaveNExitEvent.AddListener(() =>
                {
                    Save();
                    popup.Close();
                    Close();
                });
            });
        }

        public override void OnAndroidBackButton()
        {
            OnClickBackButton();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            ClearCards();
        }
    }
}
