/*
 * Shows an enemy party in one of two ways: member icons built from the enemy party's unit ids for
 * the given party type, or, through the WaveSpawn overload, a grid of room opponent units. It also
 * shows the party power text. Member icons get a level, a sync state, a tooltip on click and a
 * banned mark when the unit's family equals the banned family. As a listener for changes to party
 * unit ids and follow levels, it rebuilds the icons and the power text. Icons and the grid are
 * cleaned up on destroy.
 */
using System.Collections.Generic;
using FF.Res;
using UI.Icons;
using UI.IconGrids;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI
{
    public class EnemyPartyMemberBoard : MonoBehaviour, IWorldPartyUnitEidsListener, IWorldUnitFollowLevelListener
    {
        public List<UnitIcon> MemberIcons;

        public Text PartyPowerText;

        public GameObject PlayerEnemy;
        public GameObject RoomEnemy;

        public OpponentUnitIconGrid RoomUnitIconList;

        /// <summary>
        /// The party type key passed to GetEnemyParty when reading members and party power.
        /// </summary>
        string _partyType = "Default";
        string _bannedFamily = string.Empty;

        public void OnDestroy()
        {
            foreach (var icon in MemberIcons)
            {
                // Only initialized icons are cleaned up, so unused slots are skipped.
                if (icon != null && icon.IsInitialized)
                {
                    icon.CleanUp();
                }
            }

            if (RoomUnitIconList)
            {
                RoomUnitIconList.CleanUp();
            }
        }

        public void SetBannedFamily(string family)
        {
            _bannedFamily = family;
            UpdateIcons();
        }

        public void Init(string partyType)
        {
            _partyType = partyType;

            UpdateMemberIcons();
            UpdateReslicSetEffectIcon();
            UpdateRegionEffectBoard();
            UpdatePartyPowerText();
        }

        public void Init(string partyType, WaveSpawn waveSpawn)
        {
            _partyType = partyType;

            UpdateOpponentUnitIconList(waveSpawn);
            UpdateReslicSetEffectIcon();
            UpdateRegionEffectBoard();
            UpdatePartyPowerText();
        }

        void UpdateIcons()
        {
            for (int i = 0; i < MemberIcons.Count; i++)
            {
                UpdateIcon(i);
            }
        }

        void UpdateReslicSetEffectIcon()
        {
            
        }

        void UpdateIcon(int index)
        {
            var icon = MemberIcons[index];
            // Icons with no unit id are left untouched.
            if (icon != null && !string.IsNullOrEmpty(icon.UnitID))
            {
                var unit = Contexts.GameData.Get<GameData.JsonObject.Unit>(icon.UnitID);
                icon.SetActiveBannedMark(unit.family_s == _bannedFamily);
            }
        }

        void UpdateMemberIcons()
        {
            var memberEids = Contexts.WorldInstService.GetEnemyParty(_partyType).worldPartyUnitEids.Value;
            for (int i = 0; i < MemberIcons.Count; i++)
            {
                var icon = MemberIcons[i];
                if (icon == null) continue;

                // Slots beyond the member list, or holding an id of zero or less, are hidden. With
                // three members and five icons, icons 3 and 4 are hidden.
                if (memberEids.Count <= i || memberEids[i] <= 0)
                {
                    icon.gameObject.SetActive(false);
                    continue;
                }
                
                icon.gameObject.SetActive(true);

                var worldUnit = Contexts.World.GetEntityWithId(memberEids[i]);
                var gdUnit = worldUnit.worldGDUnit.GDUnit;
                // An icon reused from an earlier update is cleaned up before Init, so it is
                // rebuilt for the new unit.
                if (icon.IsInitialized)
                {
                    icon.CleanUp();
                }
                icon.Init((string)gdUnit.id_s, worldUnit.worldUnitFollowLevel.Value, worldUnit.IsUnitLevelSynced());
                var unitID = gdUnit.id_s;
                icon.PointerClickEvent.AddListener(eventData =>
                {
                    FF.UIOpener.OpenTextTooltipByUnit(eventData.position, gdUnit);
                });

                icon.TouchPanel.SetActive(true);
                UpdateIcon(i);
            }
        }

        void UpdateRegionEffectBoard()
        {
        }

        public void UpdatePartyPowerText()
        {
            var worldParty = Contexts.WorldInstService.GetEnemyParty(_partyType);

            PartyPowerText.text = Utilities.FFInteger.FormattedStr(Contexts.WorldUnitHelperService.GetPartyPower(worldParty), Utilities.FFInteger.FormatType.M9);
        }

        public void OnWorldPartyUnitEids(WorldEntity entity, List<int> value)
        {
            UpdateMemberIcons();
            UpdateReslicSetEffectIcon();
            UpdateRegionEffectBoard();
            UpdatePartyPowerText();
        }
        public void OnWorldUnitFollowLevel(WorldEntity entity, CodeStage.AntiCheat.ObscuredTypes.ObscuredInt value)
        {
            // A follow level change redraws every member icon rather than only the affected one,
            // because the level is read during icon Init.
            UpdateMemberIcons();
            UpdatePartyPowerText();
        }

        void UpdateOpponentUnitIconList(WaveSpawn waveSpawnInfo)
        {
            RoomEnemy.SetActive(true);
            // The wave overload shows the room enemy grid and hides the player enemy panel, and it
            // does not build the member icons.
            PlayerEnemy.SetActive(false);
            RoomUnitIconList.Init(waveSpawnInfo.GetAllUnitInfos());
        }
    }
}
