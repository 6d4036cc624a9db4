// Stand-in for Entitas' Entity (not Entitas' code): components by index; every change is reported to its pool's groups.
using System;

namespace Entitas
{
    public partial class Entity
    {
        readonly Pool _pool;
        IComponent[] _components;

        /// <summary>False once the entity has been destroyed.</summary>
        public bool isEnabled { get; internal set; } = true;

        internal Entity(Pool pool, int totalComponents)
        {
            _pool = pool;
            _components = new IComponent[totalComponents];
        }

        public Entity AddComponent(int index, IComponent component)
        {
            if (!isEnabled) throw new InvalidOperationException("Cannot add component " + index + " to a destroyed entity");
            if (HasComponent(index)) throw new InvalidOperationException("Entity already has component " + index);
            if (index >= _components.Length) Array.Resize(ref _components, index + 1);
            _components[index] = component;
            _pool.ComponentAdded(this, index, component);
            return this;
        }

        /// <summary>Adds when missing; otherwise swaps the component, which groups see as removed (old) then added (new).</summary>
        public Entity ReplaceComponent(int index, IComponent component)
        {
            if (!HasComponent(index)) return AddComponent(index, component);
            var old = _components[index];
            _components[index] = component;
            _pool.ComponentReplaced(this, index, old, component);
            return this;
        }

        public Entity RemoveComponent(int index)
        {
            if (!HasComponent(index)) throw new InvalidOperationException("Entity does not have component " + index);
            var old = _components[index];
            _components[index] = null;
            _pool.ComponentRemoved(this, index, old);
            return this;
        }

        /// <summary>The component at index, or null when the entity has none there.</summary>
        public IComponent GetComponent(int index) => index < _components.Length ? _components[index] : null;

        public bool HasComponent(int index) => index < _components.Length && _components[index] != null;

        internal int componentSlots => _components.Length;

        public void destroy() => _pool.DestroyEntity(this);
    }
}
