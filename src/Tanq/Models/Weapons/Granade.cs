/*
 * A weapon that launches a gravity-driven projectile from the weapon's position with a cooldown of
 * 200. It adds no hit handling, so collisions fall through to WeaponBase's empty terrain and tank
 * handlers.
 */
using UnityEngine;

namespace Tanq.Models.Weapons
{
    public class Granade : WeaponBase
    {
        public string ResourceName = "Weapons/Granade";
        public string HitResourceName = "Explosions/ExplosionAlt";
        public float ExplosionRadius = 0.5f;

        public Granade(Entitas.Entity e) : base(e)
        {            
        }

        public override void OnShoot()
        {
            base.OnShoot();
            Entity.AddPosition(Entity.weapon.Position)
                .AddResource(ResourceName)
                .AddGravityProjectile(Entity.weapon.Velocity, Entity.weapon.Acceleration)
                .AddCooldown(200);            
        }        
    }
}
