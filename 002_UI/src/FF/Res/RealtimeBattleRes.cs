/*
 * Serializable response classes for the arena and account connection calls, named like their
 * FF.Param requests. ArenaFindMatch returns opponent records, their display info and the arena
 * state. ArenaBattleFinish returns both players' updated records, the tier change, rank, points
 * and rewards. ArenaBattleStart returns the opponent's info and the started battle's ID.
 */
using Valu = FF.Types.Valu;
using System;
using FF;
using UnityEngine;
using System.Collections.Generic;
using FF.Types;

namespace FF.Res
{
    [System.Serializable]
    public class ArenaFindMatch : FF.FuncResBase
    {
        // 인왕 배틀에서 싸울 수 있는 대상
        public List <ArenaLoopRecord>  alrs;

        // 인왕 싸움 상대의 정보 (클라이언트에서 보여줄 용도)
        public List<PlayerInfoWithAlr> plInfoWithAlrs;

        public ArenaState  arenaState;
    }

    [System.Serializable]
    public class AccountConnect : FuncResWithAddValuRes
    {
        public string connID;
        public string otrTaken;
    }

    /// <summary>
    /// Unlike AccountConnect, which returns connID and otrTaken along with added-value results,
    /// this response returns a whole AccountAccess.Account.
    /// </summary>
    [System.Serializable]
    public class AccountConnAccess : FuncResBase
    {
        public AccountAccess.Account account;
    }

    [System.Serializable]
    public class ArenaBattleFinish : FuncResBase
    {
        public ArenaLoopRecord alr;
        public ArenaLoopRecord othalr;

        public string  battleID;
        public bool victory;

        /// <summary>
        /// oldTier and newTier let the caller compare the tier before and after the battle.
        /// </summary>
        public string  oldTier;
        public string  newTier;
        public int  newRank;
        public int  lastPoint;

        /// <summary>
        /// Battle rewards use the Valu.ValuObj type from the Valu alias declared at the top of the
        /// file.
        /// </summary>
        public List<Valu.ValuObj>  btlRewards;
    }

    [System.Serializable]
    public class ArenaBattleStart : FuncResBase
    {
        public PlayerInfoWithAlr plInfoWithALR;
        public string  startedBattleID;
    }
}
