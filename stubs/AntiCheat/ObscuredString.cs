// Stand-in for the anti-cheat toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredString): a reference wrapper
// around a plain string. It keeps the text as it is (no in-memory encoding), converts to and from string
// implicitly (null stays null) and offers the string members the game calls.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>
    /// Equality and hashing go by the wrapped text, matching another ObscuredString or a plain
    /// string, while ordering uses ordinal comparison and puts any instance above null; Length and
    /// the string members pass straight to the wrapped text.
    /// </summary>
    [Serializable]
    public sealed class ObscuredString : IObscuredType, IEquatable<ObscuredString>, IComparable<ObscuredString>, IComparable
    {
        private string value;

        public ObscuredString()
        {
            value = string.Empty;
        }

        public ObscuredString(string value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredString(string value) => value == null ? null : new ObscuredString(value);
        public static implicit operator string(ObscuredString value) => value?.value;

        public int Length => value.Length;

        public bool EndsWith(string text) => value.EndsWith(text);
        public bool EndsWith(string text, StringComparison comparison) => value.EndsWith(text, comparison);
        public string Substring(int startIndex, int length) => value.Substring(startIndex, length);

        public static bool operator ==(ObscuredString a, ObscuredString b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (a is null || b is null) return false;
            return string.Equals(a.value, b.value);
        }

        public static bool operator !=(ObscuredString a, ObscuredString b) => !(a == b);

        public bool Equals(ObscuredString other) => other is not null && string.Equals(value, other.value);
        public override bool Equals(object obj)
        {
            if (obj is ObscuredString o) return string.Equals(value, o.value);
            if (obj is string s) return string.Equals(value, s);
            return false;
        }
        public override int GetHashCode() => value == null ? 0 : value.GetHashCode();

        public int CompareTo(ObscuredString other) => other is null ? 1 : string.CompareOrdinal(value, other.value);
        public int CompareTo(object obj)
        {
            if (obj == null) return 1;
            if (obj is ObscuredString o) return string.CompareOrdinal(value, o.value);
            if (obj is string s) return string.CompareOrdinal(value, s);
            throw new ArgumentException("Argument must be ObscuredString or string");
        }

        public override string ToString() => value;
    }
}
