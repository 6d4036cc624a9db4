/*
 * Gives each entity that gains a Weapon component a weapon object chosen by its id, then fires it
 * immediately with OnShoot.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Tanq.Models.Weapons;

namespace Tanq.Systems.Shooting
{
    public class WeaponSystem : IReactiveSystem
    {
        public TriggerOnEvent trigger => CoreMatcher.Weapon.OnEntityAdded();

        public void Execute(List<Entity> entities)
        {
            foreach (var e in entities)
            {
                e.weapon.Weapon = CreateWeapon(e);
                e.weapon.Weapon.OnShoot();
            }
        }

        private WeaponBase CreateWeapon(Entity e)
        {
            var id = e.weapon.Id;
            // Each id maps to one weapon class, with BULLET mapping to Missile. Any id without a
            // case throws.
            switch (id)
            {
                case WeaponId.BULLET: 
                    return new Missile(e);
                case WeaponId.DRILL:
					return new Driller(e);
                case WeaponId.GRANADE: 
                    return new Granade(e);
                case WeaponId.NUKE:
                    return new Nuke(e);
                default: throw new Exception("Invalid weapon id: " + id);
            }
        }
    }
}
