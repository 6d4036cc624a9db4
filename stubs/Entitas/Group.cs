// Stand-in for Entitas' Group (not Entitas' code): the live set of a pool's entities matching a matcher.
using System;
using System.Collections.Generic;

namespace Entitas
{
    public delegate void GroupChanged(Group group, Entity entity, int index, IComponent component);

    public class Group
    {
        public readonly IMatcher matcher;
        readonly List<Entity> _entities = new List<Entity>();
        readonly HashSet<Entity> _set = new HashSet<Entity>();
        Entity[] _cache;

        public event GroupChanged OnEntityAdded;
        /// <summary>Raised with the component the entity had before the change.</summary>
        public event GroupChanged OnEntityRemoved;

        public Group(IMatcher matcher) { this.matcher = matcher; }

        public int count => _entities.Count;

        /// <summary>A snapshot array, rebuilt only after the membership changes.</summary>
        public Entity[] GetEntities() => _cache ??= _entities.ToArray();

        /// <summary>The only entity, null when empty; throws when there are several.</summary>
        public Entity GetSingleEntity()
        {
            if (_entities.Count > 1) throw new InvalidOperationException("Expected one entity in the group, found " + _entities.Count);
            return _entities.Count == 0 ? null : _entities[0];
        }

        internal void Fill(Entity e)
        {
            if (matcher.Matches(e) && _set.Add(e)) { _entities.Add(e); _cache = null; }
        }

        /// <summary>After an add or a removal: the entity joins or leaves the group.</summary>
        internal void Handle(Entity e, int index, IComponent component)
        {
            bool matches = matcher.Matches(e);
            if (matches && _set.Add(e))
            {
                _entities.Add(e);
                _cache = null;
                OnEntityAdded?.Invoke(this, e, index, component);
            }
            else if (!matches && _set.Remove(e))
            {
                _entities.Remove(e);
                _cache = null;
                OnEntityRemoved?.Invoke(this, e, index, component);
            }
        }

        /// <summary>After a replacement: members are reported removed (old) and added (new) again.</summary>
        internal void Update(Entity e, int index, IComponent old, IComponent component)
        {
            if (!_set.Contains(e)) return;
            OnEntityRemoved?.Invoke(this, e, index, old);
            OnEntityAdded?.Invoke(this, e, index, component);
        }
    }
}
