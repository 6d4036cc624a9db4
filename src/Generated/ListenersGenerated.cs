// Stands for the Entitas code generator's output for the Listeners pool (written by hand in its shape, not Entitas' code).

using Entitas;
using UnityEngine;
using Ids = ListenersComponentIds;

/// <summary>
/// Component indexes for this pool. Each id must be unique and below TotalComponents. The numbering
/// restarts at 0 in UiComponentIds, so an index only has meaning together with the pool an entity
/// belongs to.
/// </summary>
public class ListenersAttribute : PoolAttribute { public ListenersAttribute() : base("Listeners") { } }
public static class ListenersComponentIds
{
    public const int TurnTimeListener = 0;
    public const int WaitStartListener = 1;
    /// <summary>
    /// Equals the highest id plus one (1 + 1 = 2). A new component needs the next id, and this
    /// count must be raised with it.
    /// </summary>
    public const int TotalComponents = 2;
}
public partial class ListenersMatcher
{
    /// <summary>
    /// Each matcher is built once, on first use of the class, and then reused. It selects entities
    /// that hold that single component index.
    /// </summary>
    public static IMatcher TurnTimeListener { get; } = Matcher.AllOf(Ids.TurnTimeListener);
    public static IMatcher WaitStartListener { get; } = Matcher.AllOf(Ids.WaitStartListener);
}
namespace Entitas
{
    public partial class Entity
    {
        /// <summary>
        /// The getter casts whatever is stored at index 0. On a Ui entity, where index 0 is Aimer,
        /// hasTurnTimeListener would answer for the Aimer, so use these members only on Listeners
        /// entities.
        /// </summary>
        public TurnTimeListenerComponent turnTimeListener => (TurnTimeListenerComponent)GetComponent(Ids.TurnTimeListener); public bool hasTurnTimeListener => HasComponent(Ids.TurnTimeListener);
        /// <summary>
        /// Add and Replace both wrap the listener in a new component, so no component object is
        /// shared between entities or calls.
        /// </summary>
        public Entity AddTurnTimeListener(ITimeListener listener) => AddComponent(Ids.TurnTimeListener, new TurnTimeListenerComponent { listener = listener });
        public Entity ReplaceTurnTimeListener(ITimeListener listener) => ReplaceComponent(Ids.TurnTimeListener, new TurnTimeListenerComponent { listener = listener });
        public Entity RemoveTurnTimeListener() => RemoveComponent(Ids.TurnTimeListener);
        public WaitStartListenerComponent waitStartListener => (WaitStartListenerComponent)GetComponent(Ids.WaitStartListener); public bool hasWaitStartListener => HasComponent(Ids.WaitStartListener);
        public Entity AddWaitStartListener(IWaitListener listener) => AddComponent(Ids.WaitStartListener, new WaitStartListenerComponent { listener = listener });
        public Entity ReplaceWaitStartListener(IWaitListener listener) => ReplaceComponent(Ids.WaitStartListener, new WaitStartListenerComponent { listener = listener });
        public Entity RemoveWaitStartListener() => RemoveComponent(Ids.WaitStartListener);
    }
    public partial class Pool
    {
        /// <summary>
        /// Every read repeats the group lookup. turnTimeListener dereferences
        /// turnTimeListenerEntity without a check, so test hasTurnTimeListener first; it is true
        /// only when the group yields a non-null entity.
        /// </summary>
        public Entity turnTimeListenerEntity => GetGroup(ListenersMatcher.TurnTimeListener).GetSingleEntity(); public TurnTimeListenerComponent turnTimeListener => turnTimeListenerEntity.turnTimeListener; public bool hasTurnTimeListener => turnTimeListenerEntity != null;
    }
}
