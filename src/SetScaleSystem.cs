/*
 * Sets a uniform scale on an entity's view once it has both View and Scale; for example, scale 2
 * gives a local scale of (2, 2, 2). Entities without View at execution time are skipped.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Handles a game object's transform and scale.
/// </summary>
public class SetScaleSystem : IReactiveSystem, IEnsureComponents , IReactiveExecuteSystem
{
    public TriggerOnEvent trigger => Entitas.Matcher.AllOf(CoreMatcher.View, CoreMatcher.Scale).OnEntityAdded();
    public IMatcher ensureComponents => CoreMatcher.View;

    public void Execute(List<Entity> entities)
    {
        foreach (var e in entities)
        {
            ScaleComponent scaleComponent = e.scale;
            e.view.gameObject.transform.localScale = Vector3.one * scaleComponent.scale;
        }
    }
}
