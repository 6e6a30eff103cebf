/*
 * Board that shows a party's unit icons, relic set effect count, region effect and total power,
 * and keeps them current through listeners. Init binds it to the user's party of a type and
 * InitEnemy to the enemy party. Either one subscribes to the party's unit list, subscribes to the
 * follow level of each member with an eid of 0 or more, and refreshes every display. A change to
 * the unit list subscribes the members again and refreshes everything, while a member's follow
 * level change refreshes the icons and the power. OnDestroy drops the member and party
 * subscriptions and cleans up the initialized icons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using FF;
using GameData.JsonObject;
using UI.Icons;
using UI.Party;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI {
    public class PartyMemberBoard : MonoBehaviour, IWorldPartyUnitEidsListener, IWorldUnitFollowLevelListener {
        public List<UnitIcon> MemberIcons;
        public RegionEffectBoard RegionEffectBoard;
        public Text PartyPowerText;
        public RelicSetEffectIcon RelicSetEffectIcon;

        GameEnums.PartyType _partyType;
        /// <summary>
        /// -1 means no party is bound, and GetParty then looks up the user party by type.
        /// </summary>
        int _partyEid = -1;
        string _bannedFamily = string.Empty;
        /// <summary>
        /// A deferred Where query over the party's list, so each enumeration reads the list's
        /// contents at that moment.
        /// </summary>
        IEnumerable<int> _memberEids;

        public void OnDestroy() {
            if (_partyEid >= 0) {
                // Drops the member subscriptions before the party subscription.
                UnsetMemberEids();
                Contexts.World.GetEntityWithId(_partyEid).RemoveWorldPartyUnitEidsListener(this);
                _partyEid = -1;
            }

            foreach (UnitIcon icon in MemberIcons)
            {
                if (icon != null)
                {
                    if (icon.IsInitialized)
                        icon.CleanUp();
                }
            }
        }
        
        public void SetBannedFamily(string family){
            _bannedFamily = family;
            UpdateIcons();
        }

        void UnsetMemberEids() {
            if (_memberEids == null) {
                return;
            }
            
            foreach (var eid in _memberEids) {
                Contexts.World.GetEntityWithId(eid).RemoveWorldUnitFollowLevelListener(this);
            }
        }

        void SetMemberEids(IEnumerable<int> eids) {
            // Negative eids are filtered out before subscribing.
            _memberEids = eids.Where( eid => eid >= 0 );
            foreach ( var eid in _memberEids ) {
                Contexts.World.GetEntityWithId(eid).AddWorldUnitFollowLevelListener(this);
            }
        }

        public void Init(GameEnums.PartyType partyType) {
            _partyType = partyType;
            // Looks up the party by the name of the enum value.
            var party = Contexts.WorldInstService.GetUserParty(_partyType.ToString());
            party.AddWorldPartyUnitEidsListener(this);
            _partyEid = party.id.Value;
            
            // Drops the previous members' subscriptions before subscribing to the new list.
            UnsetMemberEids();
            SetMemberEids(party.worldPartyUnitEids.Value);
            UpdateMemberIcons();
            UpdateReslicSetEffectIcon();
            UpdateRegionEffectBoard();
            UpdatePartyPowerText();
        }

        /// <summary>
        /// Listens to the enemy party, and the Update methods below read that same party.
        /// </summary>
        public void InitEnemy(GameEnums.PartyType partyType) {
            _partyType = partyType;
            var party = Contexts.WorldInstService.GetEnemyParty(_partyType.ToString());
            party.AddWorldPartyUnitEidsListener(this);
            _partyEid = party.id.Value;
            
            // Drops the previous members' subscriptions before subscribing to the enemy members.
            UnsetMemberEids();
            SetMemberEids(party.worldPartyUnitEids.Value);
            UpdateMemberIcons();
            UpdateReslicSetEffectIcon();
            UpdateRegionEffectBoard();
            UpdatePartyPowerText();
        }

        private WorldEntity GetParty() {
            if (_partyEid >= 0)
                return Contexts.World.GetEntityWithId(_partyEid);
            return Contexts.WorldInstService.GetUserParty(_partyType.ToString());
        }

        void UpdateIcons(){
            for (var i = 0; i < MemberIcons.Count; i++)
            {
                UpdateIcon(i);
            }
        }

        void UpdateReslicSetEffectIcon(){
            var party = GetParty();
            // Negative eids are excluded from the relic set count.
            var eids = party.worldPartyUnitEids.Value.Where( item => item >= 0 );
            
            RelicSetEffectIcon.SetSetEffectCount(Contexts.World.GetRelicSetEffectCount(eids));
        }

        void UpdateIcon(int index){
            var icon = MemberIcons[index];
            // Icons without a unit id are skipped.
            if( icon != null && !string.IsNullOrEmpty(icon.UnitID)){
                var gdUnit = Contexts.GameData.Get<GameData.JsonObject.Unit>(icon.UnitID);
                icon.SetActiveBannedMark( gdUnit.family_s == _bannedFamily );
            }
        }

        void UpdateMemberIcons() {
            var party = GetParty();
            var worldPartyUnitEids = party.worldPartyUnitEids.Value;
            for (var i = 0; i < MemberIcons.Count; i++)
            {
                var icon = MemberIcons[i];
                if (icon == null) continue;
                
                // With the list [12, -1, 7] and four icons, icons 0 and 2 are shown, and icons 1
                // and 3 are hidden.
                if (worldPartyUnitEids.Count <= i ||
                    worldPartyUnitEids[i] <= 0)
                {
                    icon.gameObject.SetActive(false);
                    continue;
                }
                icon.gameObject.SetActive(true);
                
                var worldEntity = Contexts.World.GetEntityWithId(worldPartyUnitEids[i]);
                var gdUnit = worldEntity.worldGDUnit.GDUnit;
                // Each refresh initializes the icon again, cleaning up its previous state first.
                if (icon.IsInitialized)
                    icon.CleanUp();
                icon.Init(gdUnit.id_s, worldEntity.worldUnitFollowLevel.Value, worldEntity.IsUnitLevelSynced(), null);
                // Clicking opens a unit tooltip at the pointer position.
                icon.PointerClickEvent.AddListener((PointerEventData eventData) =>
                {
                    UIOpener.OpenTextTooltipByUnit(eventData.position, gdUnit);
                });
                icon.TouchPanel.SetActive(true);
                // Applies the banned mark again after Init.
                UpdateIcon(i);
            }
        }

        private void UpdateRegionEffectBoard()
        {
            var party = GetParty();
            var eids = party.worldPartyUnitEids.Value;
            RegionEffectBoard.Init(eids);
        }

        public void UpdatePartyPowerText()
        {
            var party = GetParty();
            PartyPowerText.text = Utilities.FFInteger.FormattedStr(Contexts.WorldUnitHelperService.GetPartyPower(party), Utilities.FFInteger.FormatType.COMMA);
        }


        public void OnWorldPartyUnitEids(WorldEntity entity, List<int> value) {
            // Ignores the entity argument and reads the bound party through GetParty.
            UnsetMemberEids();
            var party = GetParty();
            SetMemberEids(party.worldPartyUnitEids.Value);
            UpdateMemberIcons();
            UpdateReslicSetEffectIcon();
            UpdateRegionEffectBoard();
            UpdatePartyPowerText();
        }

        public void OnWorldUnitFollowLevel(WorldEntity entity, ObscuredInt value) {
            // A change on any single member refreshes all icons.
            UpdateMemberIcons();
            UpdatePartyPowerText();
        }
    }
}
