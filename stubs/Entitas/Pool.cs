// Stand-in for Entitas' Pool (not Entitas' code): owns entities and the groups cached per matcher.
using System.Collections.Generic;

namespace Entitas
{
    public partial class Pool
    {
        readonly int _totalComponents;
        readonly List<Entity> _entities = new List<Entity>();
        readonly Dictionary<IMatcher, Group> _groups = new Dictionary<IMatcher, Group>();
        readonly Dictionary<int, List<Group>> _groupsForIndex = new Dictionary<int, List<Group>>();

        public Pool(int totalComponents) { _totalComponents = totalComponents; }

        public Entity CreateEntity()
        {
            var e = new Entity(this, _totalComponents);
            _entities.Add(e);
            return e;
        }

        /// <summary>Removes the components one by one (groups see each removal), then disables the entity.</summary>
        public void DestroyEntity(Entity entity)
        {
            if (!entity.isEnabled) return;
            for (int i = 0; i < entity.componentSlots; i++)
                if (entity.HasComponent(i)) entity.RemoveComponent(i);
            entity.isEnabled = false;
            _entities.Remove(entity);
        }

        /// <summary>The group for the matcher (equal matchers share one), filled with the matching entities.</summary>
        public Group GetGroup(IMatcher matcher)
        {
            if (_groups.TryGetValue(matcher, out var group)) return group;
            group = new Group(matcher);
            foreach (var e in _entities) group.Fill(e);
            _groups[matcher] = group;
            foreach (var i in matcher.indices)
            {
                if (!_groupsForIndex.TryGetValue(i, out var list)) _groupsForIndex[i] = list = new List<Group>();
                list.Add(group);
            }
            return group;
        }

        /// <summary>Destroys every entity (with the usual removal events) and drops the groups.</summary>
        public void Reset()
        {
            foreach (var e in _entities.ToArray()) DestroyEntity(e);
            _groups.Clear();
            _groupsForIndex.Clear();
        }

        internal void ComponentAdded(Entity e, int index, IComponent c) => Notify(index, g => g.Handle(e, index, c));
        internal void ComponentRemoved(Entity e, int index, IComponent old) => Notify(index, g => g.Handle(e, index, old));
        internal void ComponentReplaced(Entity e, int index, IComponent old, IComponent c) => Notify(index, g => g.Update(e, index, old, c));

        void Notify(int index, System.Action<Group> action)
        {
            if (!_groupsForIndex.TryGetValue(index, out var list)) return;
            for (int i = 0; i < list.Count; i++) action(list[i]);
        }
    }
}
