/*
 * Serializable FuncResBase response carrying a new abyss number, a last level and a list of
 * RoomMgr.InfiDgn buffs.
 */
using Buff = FF.Res.RoomMgr.InfiDgn.Buff;
using System;
using System.Collections.Generic;
using FF;

namespace FF.Res
{
    [Serializable]
    public class InfiDgnCheatSetLastLevel : FuncResBase
    {
        public int newAbyssNo; 
        public int newLastLevel; 
        public List<Buff> newBuffs;
    }
}
