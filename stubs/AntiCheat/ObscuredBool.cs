// Stand-in for the anti-cheat toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredBool): a value wrapper around
// a plain bool. It keeps the value as it is (no in-memory encoding) and converts to and from bool implicitly,
// so logic and comparisons work through the bool operators.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredBool : IObscuredType, IEquatable<ObscuredBool>, IComparable<ObscuredBool>, IComparable
    {
        private bool value;

        public ObscuredBool(bool value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredBool(bool value) => new ObscuredBool(value);
        public static implicit operator bool(ObscuredBool value) => value.value;

        public int CompareTo(ObscuredBool other) => value.CompareTo(other.value);
        public int CompareTo(object obj)
        {
            if (obj == null) return 1;
            if (obj is ObscuredBool o) return value.CompareTo(o.value);
            if (obj is bool p) return value.CompareTo(p);
            throw new ArgumentException("Argument must be ObscuredBool or bool");
        }

        public bool Equals(ObscuredBool other) => value.Equals(other.value);
        public override bool Equals(object obj)
        {
            if (obj is ObscuredBool o) return value.Equals(o.value);
            if (obj is bool p) return value.Equals(p);
            return false;
        }
        public override int GetHashCode() => value.GetHashCode();
        public override string ToString() => value.ToString();
    }
}
