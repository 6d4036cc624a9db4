// Stand-in for Entitas' matchers and triggers (not Entitas' code): all/any/none sets of component indices.
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    public interface IMatcher
    {
        /// <summary>Every index the matcher looks at.</summary>
        int[] indices { get; }
        bool Matches(Entity entity);
        IMatcher AnyOf(params IMatcher[] matchers);
        IMatcher NoneOf(params IMatcher[] matchers);
    }

    public class Matcher : IMatcher
    {
        static readonly int[] None = new int[0];
        int[] _allOf = None, _anyOf = None, _noneOf = None;
        int[] _indices;

        public int[] indices => _indices ??= _allOf.Concat(_anyOf).Concat(_noneOf).Distinct().ToArray();

        public static IMatcher AllOf(params int[] indices) => new Matcher { _allOf = Set(indices) };
        public static IMatcher AllOf(params IMatcher[] matchers) => AllOf(Merge(matchers));
        public static IMatcher AnyOf(params int[] indices) => new Matcher { _anyOf = Set(indices) };
        public static IMatcher AnyOf(params IMatcher[] matchers) => AnyOf(Merge(matchers));

        IMatcher IMatcher.AnyOf(params IMatcher[] matchers) => new Matcher { _allOf = _allOf, _anyOf = Merge(matchers), _noneOf = _noneOf };
        IMatcher IMatcher.NoneOf(params IMatcher[] matchers) => new Matcher { _allOf = _allOf, _anyOf = _anyOf, _noneOf = Merge(matchers) };

        public bool Matches(Entity entity) =>
            _allOf.All(entity.HasComponent)
            && (_anyOf.Length == 0 || _anyOf.Any(entity.HasComponent))
            && !_noneOf.Any(entity.HasComponent);

        static int[] Set(IEnumerable<int> indices) => indices.Distinct().OrderBy(i => i).ToArray();
        /// <summary>
        /// Pools every index of each given matcher with no size check. Entitas requires each
        /// matcher passed to AllOf or AnyOf to hold exactly one index and throws a MatcherException
        /// otherwise.
        /// </summary>
        static int[] Merge(IMatcher[] matchers) => Set(matchers.SelectMany(m => m.indices));

        public override bool Equals(object obj) => obj is Matcher m
            && _allOf.SequenceEqual(m._allOf) && _anyOf.SequenceEqual(m._anyOf) && _noneOf.SequenceEqual(m._noneOf);

        public override int GetHashCode()
        {
            int h = 17;
            foreach (var set in new[] { _allOf, _anyOf, _noneOf })
            {
                h = h * 31 + set.Length;
                foreach (var i in set) h = h * 31 + i;
            }
            return h;
        }
    }

    public enum GroupEventType { OnEntityAdded, OnEntityRemoved, OnEntityAddedOrRemoved }

    /// <summary>What a reactive system watches: a matcher's group and which of its events.</summary>
    public struct TriggerOnEvent
    {
        public readonly IMatcher trigger;
        public readonly GroupEventType eventType;
        public TriggerOnEvent(IMatcher trigger, GroupEventType eventType) { this.trigger = trigger; this.eventType = eventType; }
    }

    public static class TriggerOnEventMatcherExtension
    {
        public static TriggerOnEvent OnEntityAdded(this IMatcher matcher) => new TriggerOnEvent(matcher, GroupEventType.OnEntityAdded);
        public static TriggerOnEvent OnEntityRemoved(this IMatcher matcher) => new TriggerOnEvent(matcher, GroupEventType.OnEntityRemoved);
        public static TriggerOnEvent OnEntityAddedOrRemoved(this IMatcher matcher) => new TriggerOnEvent(matcher, GroupEventType.OnEntityAddedOrRemoved);
    }
}
