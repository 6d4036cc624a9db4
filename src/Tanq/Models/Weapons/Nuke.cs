/*
 * The heavy weapon, a straight projectile with a 500 cooldown-explosion timer. On any collision it
 * spawns a radius-4 explosion, damages every tank in reach and ends the turn.
 */
using System.Linq;
using UnityEngine;

namespace Tanq.Models.Weapons
{
    public class Nuke : WeaponBase
    {
        public string ResourceName = "Weapons/Nuke";
        public string HitResourceName = "Explosions/NukeExplosion";
        public float ExplosionRadius = 4f;
        
        public Nuke(Entitas.Entity e) : base(e)
        {            
        }

        public override void OnShoot()
        {
            base.OnShoot();
            Entity.AddPosition(Entity.weapon.Position)
                .AddResource(ResourceName)
                .AddProjectile(Entity.weapon.Velocity, Entity.weapon.Acceleration)
                .AddCooldownExplosion(500);

        }

        public override void OnHit(Vector2 pos, GameObject collision)
        {
            base.OnHit(pos, collision);
            // Unlike the other weapons here, this explosion's boolean flag is true.
            Pools.core.CreateEntity().AddResource(HitResourceName).AddPosition(new Vector3(pos.x, pos.y, 0)).AddExplosion(ExplosionRadius, true).AddCooldown(50);
            Pools.core.DestroyEntity(Entity);

            // Damage reuses ExplosionRadius, so every tank collider within 4 units loses 1 health.
            // Any tank reaching 0 or below is marked dead and for destruction.
            Collider2D[] hits = Physics2D.OverlapCircleAll(new Vector2(pos.x, pos.y), ExplosionRadius, 1 << LayerMask.NameToLayer("Tanks"));

            foreach (Collider2D tank in hits) {
                Entitas.Entity tankEntity = Pools.core.GetGroup(CoreMatcher.Tank).GetEntities().FirstOrDefault(p => p.view.gameObject == tank.gameObject);
                tankEntity.health.current -= 1;
                if (tankEntity.health.current <= 0) {
                    tankEntity.health.isDead = true;
                    tankEntity.isDestruction = true;
                }
            }
            EndTurn();
        }


    }
}
