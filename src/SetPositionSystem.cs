/*
 * Copies an entity's Position onto its view transform whenever it comes to have both View and
 * Position; ensureComponents drops entities that lost View before Execute runs.
 */
using Entitas;

public class SetPositionSystem : IReactiveSystem, IEnsureComponents {
    public SetPositionSystem() { }

    public TriggerOnEvent trigger { get {return Matcher.AllOf(CoreMatcher.View, CoreMatcher.Position).OnEntityAdded();} }

    public IMatcher ensureComponents { get { return CoreMatcher.View; } }

    public void Execute(System.Collections.Generic.List<Entity> entities) {
        foreach (var e in entities) {
            PositionComponent pos = e.position;
            e.view.gameObject.transform.position = pos.position;
        }
    }
}
