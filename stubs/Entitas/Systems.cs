// Stand-in for Entitas' systems plumbing (not Entitas' code): Systems/Feature, ReactiveSystem and pool.CreateSystem<T>().
using System.Collections.Generic;
using System.Linq;

namespace Entitas
{
    /// <summary>Runs its systems in the order they were added.</summary>
    public class Systems : IInitializeSystem, IExecuteSystem
    {
        readonly List<ISystem> _systems = new List<ISystem>();

        public Systems Add(ISystem system)
        {
            _systems.Add(system);
            return this;
        }

        public void Initialize()
        {
            foreach (var s in _systems) (s as IInitializeSystem)?.Initialize();
        }

        public void Execute()
        {
            foreach (var s in _systems) (s as IExecuteSystem)?.Execute();
        }
    }

    public class Feature : Systems
    {
        public Feature(string name) { }
    }

    /// <summary>
    /// Collects the entities its trigger group reports (a replacement counts as added again) and hands
    /// them over, in order and once each, on Execute.
    /// </summary>
    public class ReactiveSystem : IInitializeSystem, IExecuteSystem
    {
        public readonly IReactiveSystem subsystem;
        readonly IMatcher _ensure;
        readonly List<Entity> _collected = new List<Entity>();
        readonly HashSet<Entity> _seen = new HashSet<Entity>();

        public ReactiveSystem(Pool pool, IReactiveSystem subsystem)
        {
            this.subsystem = subsystem;
            _ensure = (subsystem as IEnsureComponents)?.ensureComponents;
            var trigger = subsystem.trigger;
            var group = pool.GetGroup(trigger.trigger);
            if (trigger.eventType != GroupEventType.OnEntityRemoved) group.OnEntityAdded += Collect;
            if (trigger.eventType != GroupEventType.OnEntityAdded) group.OnEntityRemoved += Collect;
        }

        void Collect(Group group, Entity entity, int index, IComponent component)
        {
            if (_seen.Add(entity)) _collected.Add(entity);
        }

        public void Initialize() => (subsystem as IInitializeSystem)?.Initialize();

        public void Execute()
        {
            if (_collected.Count == 0) return;
            var entities = _ensure == null ? new List<Entity>(_collected) : _collected.Where(_ensure.Matches).ToList();
            _collected.Clear();
            _seen.Clear();
            if (entities.Count > 0) subsystem.Execute(entities);
        }
    }

    public static class PoolExtensions
    {
        /// <summary>Creates the system, gives it the pool, and wraps a reactive one so it observes that pool.</summary>
        public static ISystem CreateSystem<T>(this Pool pool) where T : ISystem, new()
        {
            var system = new T();
            (system as ISetPool)?.SetPool(pool);
            return system is IReactiveSystem reactive ? new ReactiveSystem(pool, reactive) : system;
        }
    }
}
