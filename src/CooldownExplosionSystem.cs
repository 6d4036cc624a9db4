/*
 * Reacts when the Cooldown component is removed from an entity, and handles only entities that
 * also have a gravity projectile. For each one it spawns an explosion entity at the projectile's
 * position and damages every tank collider within a fixed circle. It then ends the weapon's turn
 * and destroys the projectile entity.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;
using UnityEngine.UI;

public class CooldownExplosionSystem : IReactiveSystem, IReactiveExecuteSystem
{
    public string HitResourceName = "Explosion";
    public float ExplosionRadius = 0.5f;

    public CooldownExplosionSystem()
    {
    }

    public TriggerOnEvent trigger
    {
        get { return CoreMatcher.Cooldown.OnEntityRemoved(); }
    }

    public void Execute(List<Entity> entities)
    {
        foreach (var ent in entities)
        {
            if (ent.hasGravityProjectile)
            {
                var pos = ent.view.gameObject.transform.position;
                
                // The new entity has z set to 0 and its own cooldown of 50. It has no gravity
                // projectile, so this system skips it if its cooldown is later removed.
                Pools.core.CreateEntity()
                    .AddResource(HitResourceName)
                    .AddPosition(new Vector3(pos.x, pos.y, 0f))
                    .AddExplosion(ExplosionRadius, false)
                    .AddCooldown(50);

                // The damage radius is the literal 0.5, separate from the ExplosionRadius field,
                // so changing one does not change the other. The mask 1 << index keeps only
                // colliders on the Tanks layer.
                var tanksCols = Physics2D.OverlapCircleAll(
                    new Vector2(pos.x, pos.y), 0.5f, 1 << LayerMask.NameToLayer("Tanks")
                );

                foreach (var collider in tanksCols)
                {
                    var tank = Pools.core.GetGroup(CoreMatcher.Tank)
                        .GetEntities()
                        .FirstOrDefault(p => p.view.gameObject == collider.gameObject);
                    
                    // Each overlapping tank collider costs its tank one health point. A tank at 0
                    // or below is marked dead and flagged for destruction.
                    tank.health.current--;

                    if (tank.health.current <= 0)
                    {
                        tank.health.isDead = true;
                        tank.isDestruction = true;
                    }
                }

                // The turn ends only after all damage is applied, and the projectile entity is
                // destroyed last.
                ent.weapon.Weapon.EndTurn();

                Pools.core.DestroyEntity(ent);
            }

        }
    }
}
