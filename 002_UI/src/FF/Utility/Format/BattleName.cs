/*
 * Wraps a battle-name string in a sealed type so battle modes are passed as typed values. The
 * static fields are the known battles, each holding the matching GameConsts.BattleNameConst
 * string. Explicit and implicit casts move between the type and its string. Equality and hashing
 * follow the wrapped string, so two instances built from the same string count as equal.
 */
using GameConsts;

namespace FF.Utility.Format
{
    /// <summary>
    /// A battle's name as a typed value: the known battles by mode, read as the battle-name
    /// string that contexts and tables use (GameConsts.BattleNameConst); a string casts to it.
    /// </summary>
    public sealed class BattleName
    {
        public static readonly BattleName MainBattle = new BattleName(BattleNameConst.MainBattleName);
        public static readonly BattleName Room = new BattleName(BattleNameConst.RoomBattleName);
        public static readonly BattleName Clash = new BattleName(BattleNameConst.ClashBattleName);
        public static readonly BattleName Eclipse = new BattleName(BattleNameConst.EclipseBattleName);
        public static readonly BattleName Arena = new BattleName(BattleNameConst.ArenaBattleName);
        public static readonly BattleName Abyss = new BattleName(BattleNameConst.AbyssBattleName);
        public static readonly BattleName Assault = new BattleName(BattleNameConst.AssaultBattleName);
        public static readonly BattleName Nightmare = new BattleName(BattleNameConst.NightmareBattleName);
        public static readonly BattleName Idle = new BattleName(BattleNameConst.IdleBattleName);
        public static readonly BattleName IncidentDps = new BattleName(BattleNameConst.IncidentGoldBattleName);
        public static readonly BattleName IncidentSlime = new BattleName(BattleNameConst.IncidentCrystalBattleName);
        public static readonly BattleName IncidentDef = new BattleName(BattleNameConst.IncidentEssenceBattleName);
        public static readonly BattleName TestBattle = new BattleName(BattleNameConst.TestBattleName);

        private readonly string _value;

        /// <summary>
        /// Private, so new values only come from the static fields or the explicit cast from
        /// string.
        /// </summary>
        private BattleName(string value)
        {
            _value = value;
        }

        public static explicit operator BattleName(string value)
        {
            // A null string maps to a null BattleName rather than to an instance wrapping null.
            return value == null ? null : new BattleName(value);
        }

        public static implicit operator string(BattleName battleName)
        {
            // A null BattleName reads as a null string, so the two casts round-trip null both
            // ways.
            return battleName?._value;
        }

        public override string ToString()
        {
            return _value;
        }

        public override bool Equals(object obj)
        {
            // Compares by string value, but the == operator is not overloaded.
            // MainBattle.Equals((BattleName)"x") can be true while == between the same two
            // references is false.
            return obj is BattleName other && other._value == _value;
        }

        public override int GetHashCode()
        {
            // Returns 0 for a null value so hashing matches Equals and never throws.
            return _value == null ? 0 : _value.GetHashCode();
        }
    }
}
