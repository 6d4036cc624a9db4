/*
 * When a turn ends, copies each tank's view position into its Position component if the tank lacks
 * Destruction. The copy happens only when the two differ by more than 0.1 units, so smaller drift
 * is not written back.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;


public class TankRepositionSystem : IReactiveSystem, ISetPool
{
    Group tanksAlive;

    public TriggerOnEvent trigger => CoreMatcher.TurnEnd.OnEntityAdded();

    public void Execute(List<Entity> entities)
    {
        foreach (Entity e in tanksAlive.GetEntities())
        {
            if (Vector3.Distance(e.position.position,  e.view.gameObject.transform.position) > 0.1f)
            {
                e.ReplacePosition(e.view.gameObject.transform.position);
            }
        }
    }

    public void SetPool(Pool pool)
    {
        tanksAlive = pool.GetGroup(Entitas.Matcher.AllOf(CoreMatcher.Tank).NoneOf(CoreMatcher.Destruction));
    }
}
