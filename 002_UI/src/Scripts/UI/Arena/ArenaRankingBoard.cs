/*
 * The arena ranking board. When a rank query response arrives, it builds world entities for each
 * ranked player: a social user, an enemy party of units, the party's gear, and relics from global
 * buffs. It then lays out one row per player in response order, with a separate prefab for the
 * local player. Rows come from two stack pools that reuse deactivated instances. Disabling the
 * board returns every row to its pool and tears down the arena enemy parties and the ranker
 * entities.
 */
using Entitas;
using FF;
using FF.Res;
using FENVOLIA.Backend;
using Meta;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Scripts.UI.Arena
{
    public class ArenaRankingBoard : MonoBehaviour
    {
        PrefabAsset _pfArenaRankRow;
        PrefabAsset _pfMyArenaRankRow;

        /// <summary>
        /// Inactive rows ready for reuse; the lists below hold the rows currently shown, which
        /// OnDisable moves back here.
        /// </summary>
        Stack<GameObject> _arenaRankRowPool;
        Stack<GameObject> _myArenaRankRowPool;

        List<GameObject> _arenaRankRows;
        List<GameObject> _myArenaRankRows;

        IGroup<WorldEntity> _rankers;

        public Animator Animator;
        public Transform Content;

        /// <summary>
        /// Reuses a pooled row if there is one, otherwise instantiates the prefab under Content. A
        /// reused row keeps its old sibling position, so callers set it again.
        /// </summary>
        GameObject GetArenaRankRow()
        {
            if (_arenaRankRowPool.Count > 0)
            {
                var row = _arenaRankRowPool.Pop();
                row.SetActive(true);
                return row;
            }
            else
            {
                return _pfArenaRankRow.CreateInst(Content);
            }
        }

        void ReturnArenaRankRow(GameObject row)
        {
            row.SetActive(false);
            _arenaRankRowPool.Push(row);
        }

        GameObject GetMyArenaRankRow()
        {
            if (_myArenaRankRowPool.Count > 0)
            {
                var row = _myArenaRankRowPool.Pop();
                row.SetActive(true);
                return row;
            }
            else
            {
                return _pfMyArenaRankRow.CreateInst(Content);
            }
        }

        void ReturnMyArenaRankRow(GameObject row)
        {
            row.SetActive(false);
            _myArenaRankRowPool.Push(row);
        }

        /// <summary>
        /// Prefabs, pools and lists must exist before OnDisable or the response handler touches
        /// them.
        /// </summary>
        void Awake()
        {
            IUnityAssetService assetService = Contexts.Meta.AssetService;
            _pfArenaRankRow = assetService.LoadAssetPrefabUI("Arena/ArenaRankRow");
            _pfMyArenaRankRow = assetService.LoadAssetPrefabUI("Arena/ArenaRankRowB");

            _arenaRankRowPool = new Stack<GameObject>();
            _myArenaRankRowPool = new Stack<GameObject>();
            _arenaRankRows = new List<GameObject>();
            _myArenaRankRows = new List<GameObject>();
        }

        /// <summary>
        /// The rows stay as inactive children of Content, ready for the next response.
        /// </summary>
        private void OnDisable()
        {
            foreach (var row in _arenaRankRows)
            {
                ReturnArenaRankRow(row);
            }
            _arenaRankRows.Clear();

            foreach (var row in _myArenaRankRows)
            {
                ReturnMyArenaRankRow(row);
            }
            _myArenaRankRows.Clear();

            // Counterpart of the CreateWorldInstEnemyParty calls made per ranked player.
            Contexts.WorldInstService.ImmediateDestroyAllEnemyPartyWithType("Arena");

            // Copies the group into a new list first, because destroying entities while iterating
            // the live group would change it.
            var rankers = _rankers.GetEntities(new List<WorldEntity>());
            foreach (var socialUser in rankers)
            {
                socialUser.Destroy();
            }
        }

        /// <summary>
        /// Only a successful response builds entities and rows; the Receive trigger fires either
        /// way.
        /// </summary>
        private void OnArenaQueryRankReceived(L3FuncRes l3FuncRes)
        {
            ArenaQueryRank res = FuncHelper.FuncResFromL3Res<ArenaQueryRank>(l3FuncRes);

            if (res.IsOK)
            {

                foreach (PlayerInfoWithAlr plInfoWithAlr in res.plInfoWithAlrs)
                {
                    // A fresh GUID per player ties the social user's arena info to its enemy
                    // party, whose ID is then looked up by type and GUID.
                    var guid = System.Guid.NewGuid().ToString();

                    var plGaUID = plInfoWithAlr.plGaUID;
                    var nickname = plInfoWithAlr.nickname;
                    var globalBuffs = plInfoWithAlr.globalBuffs;

                    // SocialUser
                    var socialUser = Contexts.World.GetSocialUserEntity(plGaUID);
                    socialUser.SetSocialPlayerInfo(plInfoWithAlr);
                    socialUser.SetSocialArenaInfo(plInfoWithAlr.alr, guid);

                    Contexts.WorldInstService.CreateWorldInstEnemyParty("Arena", guid);
                    string partyID = Contexts.WorldInstService.GetEnemyPartyID("Arena", guid);

                    // DFPartyInfo
                    DFPartyInfo dfPartyInfo = plInfoWithAlr.alr.dfPartyInfo;
                    foreach (Unit meta_Unit in dfPartyInfo.units)
                    {
                        // An invalid unit still adds a null member, so each entry in the units
                        // list causes one join call.
                        if (!meta_Unit.IsValid)
                        {
                            Contexts.WorldInstService.JoinEnemyParty(null, partyID);
                            continue;
                        }

                        WorldEntity we = Contexts.WorldInstService.CreateWorldInstEnemyUnit(meta_Unit.meta.typeID, meta_Unit.growth.level, partyID, meta_Unit.gears, meta_Unit.hashtag.activeIDs);
                        Contexts.WorldInstService.JoinEnemyParty(we, partyID);
                    }

                    foreach (Gear meta_Gear in dfPartyInfo.gears)
                    {
                        Contexts.WorldInstService.CreateWorldInstGear(meta_Gear);
                    }

                    // Relics listed as displayed are flagged destroyed before this player's relics
                    // are created. Example: with three players, only the third player's relic
                    // GUIDs remain in the list afterwards, and the first two players' relics are
                    // flagged.
                    if (Contexts.World.hasWorldRelicEnemyDisplayedGuids)
                    {
                        foreach (var guid2 in Contexts.World.worldRelicEnemyDisplayedGuids.List)
                        {
                            Contexts.World.GetEntityWithWorldRelicGuid(guid2).isWorldDestroyed = true;
                        };
                    }

                    var newRelicGuids = new List<string>();

                    globalBuffs.ForEach(globalBuff => 
                    {
                        if (globalBuff.category == "relic")
                        {
                            Contexts.WorldInstService.CreateWorldInstRelic(globalBuff.relic);
                            newRelicGuids.Add(globalBuff.relic.guid);
                        }
                    });

                    Contexts.World.ReplaceWorldRelicEnemyDisplayedGuids(newRelicGuids, partyID);
                }

                // View
                var userSelf = Contexts.World.GetUserSelf();

                // ranks is read by the same index, so it needs at least as many entries as
                // plInfoWithAlrs.
                for (int i = 0; i < res.plInfoWithAlrs.Count; i++)
                {
                    PlayerInfoWithAlr plInfoWithAlr = res.plInfoWithAlrs[i];
                    int rank = res.ranks[i];

                    GameObject obj = null;

                    // The local player, matched by game user ID, gets the separate prefab and its
                    // own list, so the row returns to the matching pool.
                    if (userSelf.worldUserGameUserID.Value == plInfoWithAlr.plGaUID)
                    {
                        obj = GetMyArenaRankRow();
                        // Sibling index i keeps rows in response order, including reused rows
                        // whose previous index is stale.
                        obj.transform.SetSiblingIndex(i);
                        _myArenaRankRows.Add(obj);
                    }
                    else
                    {
                        obj = GetArenaRankRow();
                        obj.transform.SetSiblingIndex(i);
                        _arenaRankRows.Add(obj);
                    }

                    var arenaRankRow = obj.GetComponent<global::UI.Arena.ArenaRankRow>();
                    arenaRankRow.SetNickname(plInfoWithAlr.nickname);
                    arenaRankRow.SetRank(rank);
                    arenaRankRow.SetPlGaUID(plInfoWithAlr.plGaUID);
                }
            }

            Animator.SetTrigger("Receive");
        }
    }
}
