/*
 * Hides a tank's view when it gains the Destruction flag and shows it again when the flag is
 * removed, as it is when RoundStartSystem revives tanks. Entities without Tank are ignored.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class TankDestructionSystem : IReactiveSystem
{
    public TriggerOnEvent trigger => CoreMatcher.Destruction.OnEntityAddedOrRemoved();

    public void Execute(List<Entity> entities)
    {
        foreach (var e in entities)
        {
            if (e.hasTank)
            {
                if (e.isDestruction)
                {
                    e.view.gameObject.SetActive(false);
                }
                else
                {
                    e.view.gameObject.SetActive(true);
                }
            }
        }
    }
}
