// Stand-in for the Entitas ECS runtime (Entitas.Matcher<TEntity> and the IMatcher interfaces): a test over
// component indices (all of / any of / none of), compared by its index sets so that equal matchers share a group.
using System.Collections.Generic;
using System.Text;

namespace Entitas {

    public interface IMatcher<TEntity> where TEntity : class, IEntity {
        int[] indices { get; }
        bool Matches(TEntity entity);
    }

    public interface INoneOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity {
    }

    public interface IAnyOfMatcher<TEntity> : INoneOfMatcher<TEntity> where TEntity : class, IEntity {
        INoneOfMatcher<TEntity> NoneOf(params int[] indices);
        INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers);
    }

    public interface IAllOfMatcher<TEntity> : IAnyOfMatcher<TEntity> where TEntity : class, IEntity {
        IAnyOfMatcher<TEntity> AnyOf(params int[] indices);
        IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers);
    }

    public class Matcher<TEntity> : IAllOfMatcher<TEntity> where TEntity : class, IEntity {

        /// <summary>Names used when the matcher prints itself; the generated matchers set them.</summary>
        public string[] componentNames { get; set; }

        public int[] indices {
            get {
                if (_indices == null) {
                    var all = new List<int>();
                    if (_allOfIndices != null) all.AddRange(_allOfIndices);
                    if (_anyOfIndices != null) all.AddRange(_anyOfIndices);
                    if (_noneOfIndices != null) all.AddRange(_noneOfIndices);
                    _indices = Distinct(all);
                }
                return _indices;
            }
        }

        int[] _indices;
        int[] _allOfIndices;
        int[] _anyOfIndices;
        int[] _noneOfIndices;
        string _toStringCache;

        Matcher() { }

        public static IAllOfMatcher<TEntity> AllOf(params int[] indices) {
            var matcher = new Matcher<TEntity>();
            matcher._allOfIndices = Distinct(indices);
            return matcher;
        }

        public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers) {
            var matcher = (Matcher<TEntity>)AllOf(MergeIndices(matchers));
            matcher.SetNamesFrom(matchers);
            return matcher;
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices) {
            var matcher = new Matcher<TEntity>();
            matcher._anyOfIndices = Distinct(indices);
            return matcher;
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers) {
            var matcher = (Matcher<TEntity>)AnyOf(MergeIndices(matchers));
            matcher.SetNamesFrom(matchers);
            return matcher;
        }

        IAnyOfMatcher<TEntity> IAllOfMatcher<TEntity>.AnyOf(params int[] indices) {
            _anyOfIndices = Distinct(indices);
            Changed();
            return this;
        }

        IAnyOfMatcher<TEntity> IAllOfMatcher<TEntity>.AnyOf(params IMatcher<TEntity>[] matchers) {
            SetNamesFrom(matchers);
            return ((IAllOfMatcher<TEntity>)this).AnyOf(MergeIndices(matchers));
        }

        public INoneOfMatcher<TEntity> NoneOf(params int[] indices) {
            _noneOfIndices = Distinct(indices);
            Changed();
            return this;
        }

        public INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers) {
            SetNamesFrom(matchers);
            return NoneOf(MergeIndices(matchers));
        }

        public bool Matches(TEntity entity) {
            return (_allOfIndices == null || entity.HasComponents(_allOfIndices))
                && (_anyOfIndices == null || entity.HasAnyComponent(_anyOfIndices))
                && (_noneOfIndices == null || !entity.HasAnyComponent(_noneOfIndices));
        }

        void Changed() {
            _indices = null;
            _toStringCache = null;
        }

        void SetNamesFrom(IMatcher<TEntity>[] matchers) {
            if (componentNames != null) return;
            foreach (var m in matchers) {
                var names = (m as Matcher<TEntity>)?.componentNames;
                if (names != null) {
                    componentNames = names;
                    return;
                }
            }
        }

        /// <summary>
        /// Entitas throws a MatcherException when a matcher given here has other than exactly one
        /// index. This stub has no such check: it merges all of every matcher's indices, so
        /// AllOf(AllOf(1, 2), AllOf(3)) gives AllOf(1, 2, 3) instead of failing.
        /// </summary>
        static int[] MergeIndices(IMatcher<TEntity>[] matchers) {
            var all = new List<int>();
            foreach (var m in matchers) all.AddRange(m.indices);
            return all.ToArray();
        }

        static int[] Distinct(IEnumerable<int> indices) {
            var set = new SortedSet<int>(indices);
            var result = new int[set.Count];
            set.CopyTo(result);
            return result;
        }

        static bool SameIndices(int[] a, int[] b) {
            if (a == null || b == null) return a == b;
            if (a.Length != b.Length) return false;
            for (int i = 0; i < a.Length; i++) {
                if (a[i] != b[i]) return false;
            }
            return true;
        }

        static int HashOf(int[] a, int salt) {
            if (a == null) return salt;
            int h = salt;
            foreach (var i in a) h = h * 31 + i;
            return h;
        }

        public override bool Equals(object obj) {
            var other = obj as Matcher<TEntity>;
            if (other == null || other.GetType() != GetType()) return false;
            return SameIndices(_allOfIndices, other._allOfIndices)
                && SameIndices(_anyOfIndices, other._anyOfIndices)
                && SameIndices(_noneOfIndices, other._noneOfIndices);
        }

        public override int GetHashCode() {
            return HashOf(_allOfIndices, 17) ^ HashOf(_anyOfIndices, 101) * 7 ^ HashOf(_noneOfIndices, 997) * 13;
        }

        public override string ToString() {
            if (_toStringCache == null) {
                var sb = new StringBuilder();
                Append(sb, "AllOf", _allOfIndices);
                Append(sb, "AnyOf", _anyOfIndices);
                Append(sb, "NoneOf", _noneOfIndices);
                _toStringCache = sb.ToString();
            }
            return _toStringCache;
        }

        void Append(StringBuilder sb, string prefix, int[] indexArray) {
            if (indexArray == null) return;
            if (sb.Length > 0) sb.Append('.');
            sb.Append(prefix).Append('(');
            for (int i = 0; i < indexArray.Length; i++) {
                if (i > 0) sb.Append(", ");
                var index = indexArray[i];
                sb.Append(componentNames != null && index < componentNames.Length ? componentNames[index] : index.ToString());
            }
            sb.Append(')');
        }
    }
}
