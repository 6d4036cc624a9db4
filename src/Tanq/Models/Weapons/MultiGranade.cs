/*
 * A weapon that launches a plain projectile and, in the same call, creates a separate entity that
 * holds only a cooldown of 5000.
 */
using System.Collections;
using UnityEngine;

namespace Tanq.Models.Weapons
{
    public class MultiGranade : WeaponBase
    {
        public string ResourceName = "Weapons/MultiGranade";
        public string HitResourceName = "Explosion";
        public float ExplosionRadius = 0.5f;

        public MultiGranade(Entitas.Entity e) : base(e)
        {            
        }

        public override void OnShoot()
        {
            base.OnShoot();
            Entity.AddPosition(Entity.weapon.Position)
                .AddResource(ResourceName)
                .AddProjectile(Entity.weapon.Velocity, Entity.weapon.Acceleration);
            
            
            Pools.core.CreateEntity().AddCooldown(5000);
        }

        /// <summary>
        /// A coroutine that works only once a MonoBehaviour runs it. It waits the given seconds,
        /// then spawns an explosion at the entity's current position and destroys the entity.
        /// </summary>
        IEnumerator WaitAndExplode(float time)
        {
            yield return new WaitForSeconds(time);
            Vector3 pos = Entity.position.position;            
            Pools.core.CreateEntity().AddResource(HitResourceName).AddPosition(new Vector3(pos.x, pos.y, 0)).AddExplosion(ExplosionRadius, false).AddCooldown(50);
            Pools.core.DestroyEntity(Entity);
        }        
    }
}
