using System.Collections.Generic;
using Meta;
using UI.UnitCard;
using UnityEngine;

namespace UI.Party
{
    /// <summary>
    /// The party row of a battle window: one card slot per party position, filled with the
    /// cards of the party's units in order. Enemy-side party types read the enemy party.
    /// </summary>
    public class Party : MonoBehaviour
    {
        public List<UnitCardSlot> UnitCardSlots;
        /// <summary>
        /// One state panel (HP, skill gauge, covers) per party position, beside UnitCardSlots.
        /// </summary>
        public List<MemberStatePanel> MemberStatePanels;
        /// <summary>
        /// Layer that a card is lifted onto while it is dragged to another position.
        /// </summary>
        public Transform ShuffleLayer;

        private string _battleName;
        private GameEnums.PartyType _partyType;
        private PrefabAsset _pfUnitCard;

        public string GetBattleName()
        {
            return _battleName;
        }

        public void Open(string battleName, GameEnums.PartyType partyType)
        {
            _battleName = battleName;
            _partyType = partyType;

            string partyID = partyType.ToString();
            WorldEntity partyE = Contexts.WorldInstService.GetUserParty(partyID) ?? Contexts.WorldInstService.GetEnemyParty(partyID);
            List<int> eids = partyE != null && partyE.hasWorldPartyUnitEids ? partyE.worldPartyUnitEids.Value : new List<int>();

            for (int i = 0; i < UnitCardSlots.Count; i++)
            {
                int eid = i < eids.Count ? eids[i] : -1;
                WorldEntity unitE = eid >= 0 ? Contexts.World.GetEntityWithId(eid) : null;
                UnitCard.UnitCard card = null;
                if (unitE != null)
                {
                    card = GetUnitCardPrefab().CreateInst().GetComponent<UnitCard.UnitCard>();
                    card.SetUnitEntity(unitE);
                    card.transform.SetParent(UnitCardSlots[i].Slot, false);
                }
                UnitCard.UnitCard old = UnitCardSlots[i].ReplaceUnitCard(card, partyID);
                if (old != null)
                {
                    Destroy(old.gameObject);
                }
                if (MemberStatePanels != null && i < MemberStatePanels.Count && MemberStatePanels[i] != null)
                {
                    MemberStatePanels[i].Init(battleName, partyID);
                    MemberStatePanels[i].SetUnitEntity(unitE);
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
