/*
 * A weapon that fires a straight projectile with a 500 cooldown-explosion timer. It explodes on
 * any collision, tank or terrain, damages nearby tanks and then ends the turn.
 */
using System.Linq;
using UnityEngine;

namespace Tanq.Models.Weapons
{
    public class Missile : WeaponBase
    {
        public string ResourceName = "Weapons/Bullet";
        public string HitResourceName = "Explosions/ExplosionAlt";
        public float ExplosionRadius = 0.8f;

        public Missile(Entitas.Entity e) : base(e)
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
            // The base call first dispatches to OnHitTank or OnHitTerrain, which do nothing here,
            // so all the real handling comes after it.
            base.OnHit(pos, collision);
            
            Pools.core.CreateEntity().AddResource(HitResourceName).AddPosition(new Vector3(pos.x, pos.y, 0)).AddExplosion(ExplosionRadius, false).AddCooldown(50);
            Pools.core.DestroyEntity(Entity);

            // Damage uses a fixed 0.5 unit circle on the Tanks layer, separate from the 0.8
            // explosion radius. Each tank inside loses 1 health and is flagged dead and for
            // destruction at 0 or below.
            Collider2D[] hits = Physics2D.OverlapCircleAll(new Vector2(pos.x, pos.y), 0.5f, 1 << LayerMask.NameToLayer("Tanks"));

            foreach (Collider2D tank in hits) {
                Entitas.Entity tankEntity = Pools.core.GetGroup(CoreMatcher.Tank).GetEntities().FirstOrDefault(p => p.view.gameObject == tank.gameObject);
                tankEntity.health.current -= 1;
                if(tankEntity.health.current <= 0) {
                    tankEntity.health.isDead = true;
                    tankEntity.isDestruction = true;
                }
            }
            
            EndTurn();
        }
    }
}
