/*
 * Unique World list of abyss buffs, with lookups for one buff's level and the total of all levels.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using GameData.JsonObject;
using System.Collections.Generic;
using System.Linq;

namespace World.InfiDgn
{
    [World, Unique, Event(EventTarget.Any)]
    public sealed class AbyssBuffComponent : IComponent
    {
        public List<FF.Res.RoomMgr.InfiDgn.Buff> Buffs;

        /// <summary>
        /// Takes the level of the first buff whose spe matches; a null list or no match gives 0.
        /// </summary>
        public int GetBuffLevel(string spe)
        {
            if (Buffs == null) return 0;
            return Buffs.FirstOrDefault(b => b.spe == spe)?.level ?? 0;
        }

        /// <summary>
        /// Adds every buff's level, so levels 2 and 3 give 5; a null list gives 0.
        /// </summary>
        public int GetBuffTotalLevel()
        {
            if (Buffs == null) return 0;
            return Buffs.Sum(b => b.level);
        }
    }
}
