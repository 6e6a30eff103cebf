// Stand-in for the anti-cheat toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredLong): a value wrapper around
// a plain long. It keeps the value as it is (no in-memory encoding) and converts to and from long implicitly,
// so arithmetic and comparisons work through the long operators.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredLong : IObscuredType, IEquatable<ObscuredLong>, IComparable<ObscuredLong>, IComparable
    {
        private long value;

        public ObscuredLong(long value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredLong(long value) => new ObscuredLong(value);
        public static implicit operator long(ObscuredLong value) => value.value;

        public static ObscuredLong operator ++(ObscuredLong input) => new ObscuredLong(input.value + 1);
        public static ObscuredLong operator --(ObscuredLong input) => new ObscuredLong(input.value - 1);

        public int CompareTo(ObscuredLong other) => value.CompareTo(other.value);
        public int CompareTo(object obj)
        {
            if (obj == null) return 1;
            if (obj is ObscuredLong o) return value.CompareTo(o.value);
            if (obj is long p) return value.CompareTo(p);
            throw new ArgumentException("Argument must be ObscuredLong or long");
        }

        public string ToString(string format) => value.ToString(format);

        public bool Equals(ObscuredLong other) => value.Equals(other.value);
        public override bool Equals(object obj)
        {
            if (obj is ObscuredLong o) return value.Equals(o.value);
            if (obj is long p) return value.Equals(p);
            return false;
        }
        public override int GetHashCode() => value.GetHashCode();
        public override string ToString() => value.ToString();
    }
}
