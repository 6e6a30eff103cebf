using System;
using System.Collections.Generic;
using System.Linq;
using Meta;
using UI.Boutique;
using UnityEngine;

namespace UI.ManageParty
{
    /// <summary>
    /// Party editing window: the member slots show the party's units in order, the grid below
    /// lists the player's units, and the revert / save / enter buttons are shown as the opener asks.
    /// </summary>
    public class ManageParty : T1MenuUI
    {
        [Flags]
        public enum ButtonFlag
        {
            NONE = 0,
            REVERT = 1 << 0,
            SAVE = 1 << 1,
            ENTER = 1 << 2,
        }

        public List<UnitCardSlot> MemberUnitCardSlots;
        public UnitCardSlotGrid UnitCardSlotGrid;
        public GameObject CardDragArea;
        public GameObject RevertButton;
        public GameObject SaveButton;
        public GameObject EnterButton;

        /// <summary>
        /// Raised by the enter button; the opener runs its own entry checks and may set
        /// IsBattleEnterable to report their result.
        /// </summary>
        public event EventHandler EnterBattleEvent;
        public Func<bool> IsBattleEnterable = () => true;

        private string _partyType;
        private List<int> _openedEids;
        private PrefabAsset _pfUnitCard;

        public void Open(string partyType)
        {
            _partyType = partyType;
            _openedEids = new List<int>(GetPartyEntity().worldPartyUnitEids.Value);

            GameEnums.PartyType parsed;
            if (Enum.TryParse(partyType, out parsed))
            {
                UnitCardSlotGrid.SetPartyType(parsed);
            }
            UnitCardSlotGrid.SetUnitEntities(GetOwnedUnits().ToList());
            UnitCardSlotGrid.UnitCardClickEvent.AddListener(OnUnitCardClickEvent);
            UpdateMemberSlots(_openedEids);
            ShowButton(ButtonFlag.NONE);
        }

        /// <summary>
        /// A unit card touched in the grid joins the party in the first empty member slot (a member
        /// stays where it is).
        /// </summary>
        private void OnUnitCardClickEvent(UnitCard.UnitCard card)
        {
            var eids = MemberUnitCardSlots.Select(slot => slot.GetUnitCard() != null ? slot.GetUnitCard().GetUnitEntity().id.Value : -1).ToList();
            int free = eids.IndexOf(-1);
            if (free < 0 || eids.Contains(card.GetUnitEntity().id.Value)) return;
            eids[free] = card.GetUnitEntity().id.Value;
            UpdateMemberSlots(eids);
        }

        public void ShowButton(ButtonFlag flags)
        {
            if (RevertButton != null) RevertButton.SetActive((flags & ButtonFlag.REVERT) != 0);
            if (SaveButton != null) SaveButton.SetActive((flags & ButtonFlag.SAVE) != 0);
            if (EnterButton != null) EnterButton.SetActive((flags & ButtonFlag.ENTER) != 0);
        }

        public UnitCardSlotGrid GetUnitCardGrid()
        {
            return UnitCardSlotGrid;
        }

        public List<UnitCard.UnitCard> GetMemberUnitCards()
        {
            return MemberUnitCardSlots.Select(slot => slot.GetUnitCard()).Where(card => card != null).ToList();
        }

        public void FocusUnitCard(int eid)
        {
            UnitCardSlotGrid.FocusUnitCard(eid);
        }

        /// <summary>
        /// Lists only the player's units of the given region in the grid; ALL lists every unit.
        /// </summary>
        public void ApplyRegionFilter(GameEnums.Region region)
        {
            var units = GetOwnedUnits();
            if (region != GameEnums.Region.ALL)
            {
                units = units.Where(e => e.hasWorldGDUnit && e.worldGDUnit.GDUnit.region_s == region.ToString());
            }
            UnitCardSlotGrid.SetUnitEntities(units.ToList());
        }

        public void OnClickEnterButton()
        {
            EnterBattleEvent?.Invoke(this, EventArgs.Empty);
            if (IsBattleEnterable())
            {
                Close();
            }
        }

        public void OnClickRevertButton()
        {
            GetPartyEntity().ReplaceWorldPartyUnitEids(new List<int>(_openedEids));
            UpdateMemberSlots(_openedEids);
        }

        /// <summary>
        /// The members go to the server (party/setUnits, through WorldContext.CallPartySetUnits, which
        /// also puts them in the party); an empty slot goes as an empty guid.
        /// </summary>
        public void OnClickSaveButton()
        {
            var eids = MemberUnitCardSlots.Select(slot => slot.GetUnitCard() != null ? slot.GetUnitCard().GetUnitEntity().id.Value : -1).ToList();
            Contexts.World.CallPartySetUnits(_partyType, eids.Select(eid => eid >= 0 ? Contexts.World.GetEntityWithId(eid).worldUnitGuid.Value : string.Empty).ToList());
            _openedEids = eids;
            Close();
        }

        private WorldEntity GetPartyEntity()
        {
            return Contexts.WorldInstService.GetUserParty(_partyType);
        }

        private IEnumerable<WorldEntity> GetOwnedUnits()
        {
            return Contexts.World.GetGroup(WorldMatcher.AllOf(WorldMatcher.WorldUserOwned, WorldMatcher.WorldUnitGuid)).GetEntities();
        }

        /// <summary>
        /// Puts a card for each party member in its slot, in party order; a negative eid leaves the
        /// slot empty.
        /// </summary>
        private void UpdateMemberSlots(List<int> eids)
        {
            for (int i = 0; i < MemberUnitCardSlots.Count; i++)
            {
                int eid = i < eids.Count ? eids[i] : -1;
                WorldEntity unitEntity = eid >= 0 ? Contexts.World.GetEntityWithId(eid) : null;
                UnitCard.UnitCard card = null;
                if (unitEntity != null)
                {
                    card = GetUnitCardPrefab().CreateInst().GetComponent<UnitCard.UnitCard>();
                    card.SetUnitEntity(unitEntity);
                }
                UnitCard.UnitCard old = MemberUnitCardSlots[i].ReplaceUnitCard(card, _partyType);
                if (old != null)
                {
                    Destroy(old.gameObject);
                }
            }
        }

        private PrefabAsset GetUnitCardPrefab()
        {
            if (null == _pfUnitCard)
            {
                _pfUnitCard = Contexts.Meta.AssetService.LoadAssetPrefab("ui_unitcard", "UnitCard");
            }
            return _pfUnitCard;
        }
    }
}
