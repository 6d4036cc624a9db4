using System.Collections.Generic;
using Entitas;
using UnityEngine;

/// <summary>
/// Adds the weapon barrel component to tanks
/// </summary>
public class AddBarrelSystem : ISetPool, IInitializeSystem, IReactiveSystem, IReactiveExecuteSystem
{
    Group _group;
    
    public void SetPool(Pool pool){
        _group = pool.GetGroup(Entitas.Matcher.AllOf(CoreMatcher.Tank));
    }

    public TriggerOnEvent trigger => CoreMatcher.RoundStart.OnEntityAdded();

    public void Initialize()
    {
        // Apply the component to all starting existing tanks
        foreach (Entity e in _group.GetEntities())
        {
            // Every starting tank gets a barrel at 45 degrees, loaded from a path built from its
            // barrel config and colour.
            e.AddBarrel(
                Quaternion.Euler(0, 0, 45),
                "Barrels/Tank" + e.tank.config.barrel + "/" + e.tank.color,
                new Vector3(0.1f, 0.2f, 0),
                null
                );
		}

    }

    // Resets each barrel to its stored rotation
    public void Execute(List<Entity> entities)
    {
        // The trigger is RoundStart, but every tank is reset, not only the entities that triggered
        // it.
        foreach (var e in _group.GetEntities())
        {
            e.barrelView.gameObject.transform.rotation = e.barrel.rotation;
        }
    }
}
