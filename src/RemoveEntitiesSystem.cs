/*
 * Reacts to Cooldown being removed and destroys only the entities that also carry an Explosion or
 * Collision component; any other entity just loses its cooldown and stays.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public class RemoveEntitiesSystem : IReactiveSystem, ISetPool {

	private Pool _pool;

    public void SetPool(Pool pool) {
		_pool = pool; 
    }

    public void Execute(List<Entity> entities) {
        foreach (var entity in entities) {
            if (entity.hasExplosion || entity.hasCollision) {
                _pool.DestroyEntity(entity);
            }
        }
    }

    public TriggerOnEvent trigger {
        get {
            return CoreMatcher.Cooldown.OnEntityRemoved();
        }
    }
}
