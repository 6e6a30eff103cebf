// Stand-in for the anti-cheat toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt): a value wrapper around
// a plain int. It keeps the value as it is (no in-memory encoding) and converts to and from int implicitly,
// so arithmetic and comparisons work through the int operators.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredInt : IObscuredType, IEquatable<ObscuredInt>, IComparable<ObscuredInt>, IComparable
    {
        private int value;

        public ObscuredInt(int value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredInt(int value) => new ObscuredInt(value);
        public static implicit operator int(ObscuredInt value) => value.value;

        public static ObscuredInt operator ++(ObscuredInt input) => new ObscuredInt(input.value + 1);
        public static ObscuredInt operator --(ObscuredInt input) => new ObscuredInt(input.value - 1);

        public int CompareTo(ObscuredInt other) => value.CompareTo(other.value);
        public int CompareTo(object obj)
        {
            if (obj == null) return 1;
            if (obj is ObscuredInt o) return value.CompareTo(o.value);
            if (obj is int p) return value.CompareTo(p);
            throw new ArgumentException("Argument must be ObscuredInt or int");
        }

        public string ToString(string format) => value.ToString(format);

        public bool Equals(ObscuredInt other) => value.Equals(other.value);
        public override bool Equals(object obj)
        {
            if (obj is ObscuredInt o) return value.Equals(o.value);
            if (obj is int p) return value.Equals(p);
            return false;
        }
        public override int GetHashCode() => value.GetHashCode();
        public override string ToString() => value.ToString();
    }
}
