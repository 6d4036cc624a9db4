// Stand-in for Entitas' system and component interfaces and attributes (not Entitas' code), written from how the game calls them.
using System;
using System.Collections.Generic;

namespace Entitas
{
    public interface IComponent { }
    public interface ISystem { }
    public interface ISetPool { void SetPool(Pool pool); }
    public interface IInitializeSystem : ISystem { void Initialize(); }
    public interface IExecuteSystem : ISystem { void Execute(); }
    public interface IReactiveExecuteSystem : ISystem { void Execute(List<Entity> entities); }
    public interface IReactiveSystem : IReactiveExecuteSystem { TriggerOnEvent trigger { get; } }
    public interface IEnsureComponents { IMatcher ensureComponents { get; } }

    /// <summary>Marks a component's pool; the generated CoreAttribute etc. derive from it.</summary>
    public class PoolAttribute : Attribute
    {
        public readonly string name;
        public PoolAttribute(string name) { this.name = name; }
    }

    /// <summary>Marks a component held by at most one entity of its pool.</summary>
    public class SingleEntityAttribute : Attribute { }
}
