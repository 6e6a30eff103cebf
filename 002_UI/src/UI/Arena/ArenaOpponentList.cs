/*
 * Builds the arena opponent list and the world entities behind it. OnEnable and Refresh follow the
 * same sequence: raise the refresh event, clear the previous opponents, then request opponents
 * with UpdateOpponentRows as the callback. For each opponent in the ArenaFindMatch result,
 * UpdateOpponentRows fills the social user entity and creates an "Arena" enemy party under a fresh
 * GUID sub ID. It then adds the party's units, gears and relics, and binds a pooled row to the
 * player id. Rows are hidden and stacked for reuse rather than destroyed.
 */
using System;
using System.Collections.Generic;
using Entitas;
using FF;
using FF.Res;
using UI;
using UI.UnitCard;
using FENVOLIA.Backend;
using UI.EntryBattleTab.Arena;
using GameData.JsonObject;
using Meta;
using Sound;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utilities;

namespace UI.Arena
{
    public partial class ArenaOpponentList : MonoBehaviour
    {
        /// <summary>
        /// Rows currently shown, in result order; ClearOpponentRows hands every one back to the
        /// pool and empties this list.
        /// </summary>
        List<ArenaOpponentRow> _opponentRows = new List<ArenaOpponentRow>();
        /// <summary>
        /// Raised before the old opponents are cleared, by both Refresh and OnEnable.
        /// </summary>
        [SerializeField]
        public ArenaOpponentListRefreshEvent ArenaOpponentListRefreshEvent;
        /// <summary>
        /// Raised once, after UpdateOpponentRows has placed every row.
        /// </summary>
        [SerializeField]
        public ArenaOpponentListRefreshedEvent ArenaOpponentListRefreshedEvent;

        IUnityAssetService _assetService;
        PrefabAsset _pfArenaOpponentRow;
        GameObject _content;
        /// <summary>
        /// Idle rows, inactive, reused before any new prefab instance is created.
        /// </summary>
        Stack<ArenaOpponentRow> _arenaOpponentRowPool;

        /// <summary>
        /// World users that have a nickname but are not the local player; ClearOpponentRows
        /// destroys all of them.
        /// </summary>
        IGroup<WorldEntity> _opponentUsers;

        /// <summary>
        /// Awake runs before the first OnEnable, so the pool, content root and group exist when
        /// OnEnable clears and requests.
        /// </summary>
        void Awake()
        {
            _arenaOpponentRowPool = new Stack<ArenaOpponentRow>();
            _assetService = Contexts.Meta.AssetService;
            _content = gameObject.FindDeepChild("Content");

            _pfArenaOpponentRow = _assetService.LoadAssetPrefabUI("Arena/ArenaOpponentRow");

            _opponentUsers = Contexts.World.GetGroup(WorldMatcher.AllOf(WorldMatcher.WorldUserNickName).NoneOf(WorldMatcher.WorldUserSelf));
        }

        /// <summary>
        /// Takes an idle row from the pool if there is one. Otherwise it instantiates the prefab
        /// under this transform and deactivates it. The caller activates and reparents the row
        /// either way.
        /// </summary>
        ArenaOpponentRow GetOpponentRow()
        {
            if (_arenaOpponentRowPool.Count > 0)
            {
                return _arenaOpponentRowPool.Pop();
            }
            else
            {
                var go = _pfArenaOpponentRow.CreateInst(transform);
                var row = go.GetComponent<ArenaOpponentRow>();
                go.SetActive(false);
                return row;
            }
        }

        /// <summary>
        /// Only hides and pools the row; removing it from _opponentRows is left to the caller.
        /// </summary>
        void ReturnOpponentRow(ArenaOpponentRow row)
        {
            row.gameObject.SetActive(false);
            _arenaOpponentRowPool.Push(row);
        }


        void ClearOpponentRows()
        {
            // Party entities of type "Arena" go first, then the rows, then the opponent user
            // entities that rows read by PlGaUID.
            Contexts.WorldInstService.ImmediateDestroyAllEnemyPartyWithType("Arena");

            foreach (var row in _opponentRows)
            {
                ReturnOpponentRow(row);
            }
            _opponentRows.Clear();

            // Copies the group into a new list before destroying, so the loop does not enumerate
            // the group while entities leave it.
            var users = _opponentUsers.GetEntities(new List<WorldEntity>());
            foreach (var user in users)
            {
                user.Destroy();
            }
        }

        void UpdateOpponentRows(ArenaFindMatch res)
        {
            for (var i = 0; i < res.plInfoWithAlrs.Count; i++)
            {
                var pInfo = res.plInfoWithAlrs[i];
                // A new GUID per opponent per update keys that opponent's enemy party. It is
                // stored on the user entity so rows and popups can look the party up again.
                var partySubID = Guid.NewGuid().ToString();
                var plGaUID = pInfo.plGaUID;
                var pNickName = pInfo.nickname;
                var pGlobalBuffs = pInfo.globalBuffs;

                var userE = Contexts.World.GetSocialUserEntity(plGaUID);
                userE.SetSocialPlayerInfo(pInfo);
                userE.SetSocialArenaInfo(pInfo.alr, partySubID);

                // The party ID is looked up from the same type and sub ID just used to create it.
                Contexts.WorldInstService.CreateWorldInstEnemyParty("Arena", partySubID);
                string enemyPartyID = Contexts.WorldInstService.GetEnemyPartyID("Arena", partySubID);

                var dfParty = pInfo.alr.dfPartyInfo;
                foreach (var unit in dfParty.units)
                {
                    // Invalid units are not skipped; they join the party as null.
                    if (!unit.IsValid)
                    {
                        Contexts.WorldInstService.JoinEnemyParty(null, enemyPartyID);
                    }
                    else
                    {
                        var unitE = Contexts.WorldInstService.CreateWorldInstEnemyUnit(
                            unit.meta.typeID, unit.growth.level, enemyPartyID, unit.gears, unit.hashtag.activeIDs);
                        Contexts.WorldInstService.JoinEnemyParty(
                            unitE, enemyPartyID);
                    }
                }
                foreach (var gear in dfParty.gears)
                {
                    Contexts.WorldInstService.CreateWorldInstGear(gear);
                }

                // Relics displayed for the previous opponent are marked destroyed before this
                // opponent's relics are made. Because this runs each iteration, only the last
                // opponent's relic GUIDs remain recorded after the loop.
                if (Contexts.World.hasWorldRelicEnemyDisplayedGuids)
                {
                    foreach (var relicGuid in Contexts.World.worldRelicEnemyDisplayedGuids.List)
                    {
                        var relicE = Contexts.World.GetEntityWithWorldRelicGuid(relicGuid);
                        relicE.isWorldDestroyed = true;
                    }
                }

                var newRelicGuids = new List<string>();
                // Only buffs whose category is "relic" produce a relic entity and a recorded GUID.
                pGlobalBuffs.ForEach(delegate(GlobalBuff globalBuff)
                {
                    if (globalBuff.category == "relic")
                    {
                        Contexts.WorldInstService.CreateWorldInstRelic(globalBuff.relic);
                        newRelicGuids.Add(globalBuff.relic.guid);
                    }
                });
                Contexts.World.ReplaceWorldRelicEnemyDisplayedGuids(newRelicGuids, enemyPartyID);

                var row = GetOpponentRow();
                row.gameObject.SetActive(true);
                row.gameObject.transform.SetParent(_content.transform);
                // Pooled rows come back in stack order, so the sibling index is set explicitly to
                // keep rows in result order.
                row.transform.SetSiblingIndex(i);

                //bind PlayerGaUID
                row.PlGaUID = pInfo.plGaUID;

                _opponentRows.Add(row);
            }

            ArenaOpponentListRefreshedEvent.Invoke();
        }

        /// <summary>
        /// Same as OnEnable except that opponents come from RequestRefreshOpponents rather than
        /// RequestGetOpponents.
        /// </summary>
        public void Refresh()
        {
            ArenaOpponentListRefreshEvent.Invoke();
            ClearOpponentRows();
            RequestRefreshOpponents(UpdateOpponentRows);
        }


        void OnEnable()
        {
            ArenaOpponentListRefreshEvent.Invoke();
            ClearOpponentRows();
            RequestGetOpponents(UpdateOpponentRows);
        }
    }
}
