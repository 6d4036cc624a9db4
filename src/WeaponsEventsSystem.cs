/*
 * Reacts when Collision is added: it finds the weapon entity whose view game object matches the
 * collision's game object. If the physics contact list is not empty, it passes the first contact
 * point and the collided game object to that weapon's OnHit.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Tanq.Models.Weapons;
using UnityEngine;

public class WeaponsEventsSystem : IReactiveSystem, ISetPool
{
    private Group _weapons;
    
    public WeaponsEventsSystem()
    {
    }

    public void SetPool(Pool pool)
    {
        // The group is cached once here, so SetPool must run before Execute.
        _weapons = pool.GetGroup(
            Matcher.AllOf(CoreMatcher.Weapon));
    }

    public TriggerOnEvent trigger
    {
        get { return CoreMatcher.Collision.OnEntityAdded(); }
    }

    public void Execute(List<Entity> entities)
    {
        foreach (var col in entities)
        {
            // Each collision scans all weapon entities, and collisions whose object is not a
            // weapon are ignored.
            var weapon = _weapons.GetEntities().FirstOrDefault(w => w.view.gameObject == col.collision.gameObject);
            if (weapon != null)
            {
                // Contacts can be empty, so the length check guards the read of index 0.
                if (col.collision.collision.contacts.Length > 0)
                {
                    var hitPoint = col.collision.collision.contacts[0].point;
                    weapon.weapon.Weapon.OnHit(hitPoint, col.collision.collision.gameObject);
                }
            }
        }
    }
}
