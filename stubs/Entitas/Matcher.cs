// Stand-in for Entitas (the ECS framework the game runs on): matchers that pick entities by the
// components they have.
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    public interface IMatcher<TEntity> where TEntity : class, IEntity
    {
        int[] indices { get; }
        bool Matches(TEntity entity);
    }

    public interface INoneOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity
    {
    }

    public interface IAnyOfMatcher<TEntity> : INoneOfMatcher<TEntity> where TEntity : class, IEntity
    {
        /// <summary>
        /// Only the matcher overload exists in this stub. Entitas also declares NoneOf(params
        /// int[]) here, which takes component indices directly.
        /// </summary>
        INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers);
    }

    /// <summary>
    /// This interface is empty in this stub. In Entitas, IAllOfMatcher declares AnyOf(params int[])
    /// and AnyOf(params IMatcher[]) to chain an any-of part onto AllOf. Here AnyOf exists only as
    /// the static factory.
    /// </summary>
    public interface IAllOfMatcher<TEntity> : IAnyOfMatcher<TEntity> where TEntity : class, IEntity
    {
    }

    public class Matcher<TEntity> : IAllOfMatcher<TEntity> where TEntity : class, IEntity
    {
        int[] _indices;
        int[] _allOfIndices;
        int[] _anyOfIndices;
        int[] _noneOfIndices;

        public string[] componentNames { get; set; }

        Matcher()
        {
        }

        public int[] indices
        {
            get
            {
                if (_indices == null)
                {
                    _indices = Enumerable.Empty<int>()
                        .Concat(_allOfIndices ?? new int[0])
                        .Concat(_anyOfIndices ?? new int[0])
                        .Concat(_noneOfIndices ?? new int[0])
                        .Distinct().OrderBy(i => i).ToArray();
                }
                return _indices;
            }
        }

        public bool Matches(TEntity entity)
        {
            var e = (Entity)(IEntity)entity;
            return (_allOfIndices == null || e.HasComponents(_allOfIndices))
                && (_anyOfIndices == null || e.HasAnyComponent(_anyOfIndices))
                && (_noneOfIndices == null || !e.HasAnyComponent(_noneOfIndices));
        }

        public static IAllOfMatcher<TEntity> AllOf(params int[] indices)
        {
            var matcher = new Matcher<TEntity>();
            matcher._allOfIndices = Distinct(indices);
            return matcher;
        }

        public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers)
        {
            var allOfMatcher = (Matcher<TEntity>)AllOf(MergeIndices(matchers));
            allOfMatcher.componentNames = NamesOf(matchers);
            return allOfMatcher;
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices)
        {
            var matcher = new Matcher<TEntity>();
            matcher._anyOfIndices = Distinct(indices);
            return matcher;
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers)
        {
            var anyOfMatcher = (Matcher<TEntity>)AnyOf(MergeIndices(matchers));
            anyOfMatcher.componentNames = NamesOf(matchers);
            return anyOfMatcher;
        }

        public INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers)
        {
            _noneOfIndices = Distinct(MergeIndices(matchers));
            _indices = null;
            return this;
        }

        static int[] MergeIndices(IMatcher<TEntity>[] matchers)
        {
            // Every index of every matcher is flattened into one array. Entitas instead requires
            // each given matcher to have exactly one index and throws MatcherException otherwise.
            return matchers.SelectMany(m => m.indices).ToArray();
        }

        static string[] NamesOf(IMatcher<TEntity>[] matchers)
        {
            foreach (var matcher in matchers)
            {
                var m = matcher as Matcher<TEntity>;
                if (m != null && m.componentNames != null)
                {
                    return m.componentNames;
                }
            }
            return null;
        }

        static int[] Distinct(IEnumerable<int> indices)
        {
            return indices.Distinct().OrderBy(i => i).ToArray();
        }

        public override bool Equals(object obj)
        {
            var matcher = obj as Matcher<TEntity>;
            return matcher != null
                && Same(_allOfIndices, matcher._allOfIndices)
                && Same(_anyOfIndices, matcher._anyOfIndices)
                && Same(_noneOfIndices, matcher._noneOfIndices);
        }

        static bool Same(int[] a, int[] b)
        {
            return a == null ? b == null : b != null && a.SequenceEqual(b);
        }

        public override int GetHashCode()
        {
            int hash = 17;
            foreach (var set in new[] { _allOfIndices, _anyOfIndices, _noneOfIndices })
            {
                hash = hash * 31 + (set == null ? 0 : set.Aggregate(set.Length, (h, i) => h * 23 + i));
            }
            return hash;
        }

        public override string ToString()
        {
            return Describe("AllOf", _allOfIndices) + Describe(".AnyOf", _anyOfIndices) + Describe(".NoneOf", _noneOfIndices);
        }

        string Describe(string name, int[] set)
        {
            if (set == null)
            {
                return "";
            }
            var names = set.Select(i => componentNames != null && i < componentNames.Length ? componentNames[i] : i.ToString());
            return name + "(" + string.Join(", ", names) + ")";
        }
    }
}
