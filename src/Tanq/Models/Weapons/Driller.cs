/*
 * A weapon that flies straight as a plain projectile, sinks into the ground on its first terrain
 * contact, and explodes when it reaches a tank. WeaponBase.OnHit sends tank collisions to
 * OnHitTank and everything else to OnHitTerrain. The Driller flag on the shared entity records
 * whether it is already sinking.
 */
using System.Linq;
using Tanq.Utils;
using UnityEngine;

namespace Tanq.Models.Weapons
{
    public class Driller : WeaponBase
    {
        public string ResourceName = "Weapons/Driller";
        public string HitResourceName = "Explosions/ExplosionAlt";
        public float ExplosionRadius = 0.5f;

        public Driller(Entitas.Entity e) : base(e)
        {            
        }

        public override void OnShoot()
        {
            base.OnShoot();
            Entity.AddPosition(Entity.weapon.Position)
                .AddResource(ResourceName)
                .AddProjectile(Entity.weapon.Velocity, Entity.weapon.Acceleration);                              
        }

        /// <summary>
        /// Spawns an explosion entity at the tank's position and destroys the projectile. Every
        /// tank collider within 0.5 units loses 1 health, and those at 0 or below are flagged dead
        /// and for destruction. The turn then ends.
        /// </summary>
        public override void OnHitTank(GameObject tankGO)
        {
            base.OnHitTank(tankGO);
            Vector3 pos = tankGO.transform.position;
            Entity.IsDriller(false);
            Pools.core.CreateEntity().AddResource(HitResourceName).AddPosition(new Vector3(pos.x, pos.y, 0)).AddExplosion(ExplosionRadius, false).AddCooldown(50);
            Pools.core.DestroyEntity(Entity);

            Collider2D[] hits = Physics2D.OverlapCircleAll(new Vector2(pos.x, pos.y), 0.5f, 1 << LayerMask.NameToLayer("Tanks"));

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

        public override void OnHitTerrain(Vector2 pos)
        {
            base.OnHitTerrain(pos);
            if (Entity.isDriller)
            {                
                return;
            }
            // From here on the entity moves straight down at a constant 4 with no acceleration,
            // and the trigger collider lets it pass through terrain instead of being stopped.
            Entity.projectile.velocity = Vector3.down * 4;
            Entity.projectile.acceleration = Vector3.zero;
            Entity.IsDriller(true);

            Entity.view.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
        }
    }
}
