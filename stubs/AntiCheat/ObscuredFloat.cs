// Stand-in for the anti-cheat toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat): a value wrapper around
// a plain float. It keeps the value as it is (no in-memory encoding) and converts to and from float implicitly,
// so arithmetic and comparisons work through the float operators.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredFloat : IObscuredType, IEquatable<ObscuredFloat>, IComparable<ObscuredFloat>, IComparable
    {
        private float value;

        public ObscuredFloat(float value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredFloat(float value) => new ObscuredFloat(value);
        public static implicit operator float(ObscuredFloat value) => value.value;

        public static ObscuredFloat operator ++(ObscuredFloat input) => new ObscuredFloat(input.value + 1);
        public static ObscuredFloat operator --(ObscuredFloat input) => new ObscuredFloat(input.value - 1);

        public int CompareTo(ObscuredFloat other) => value.CompareTo(other.value);
        public int CompareTo(object obj)
        {
            if (obj == null) return 1;
            if (obj is ObscuredFloat o) return value.CompareTo(o.value);
            if (obj is float p) return value.CompareTo(p);
            throw new ArgumentException("Argument must be ObscuredFloat or float");
        }

        public string ToString(string format) => value.ToString(format);

        public bool Equals(ObscuredFloat other) => value.Equals(other.value);
        public override bool Equals(object obj)
        {
            if (obj is ObscuredFloat o) return value.Equals(o.value);
            if (obj is float p) return value.Equals(p);
            return false;
        }
        public override int GetHashCode() => value.GetHashCode();
        public override string ToString() => value.ToString();
    }
}
