/*
 * Base for weapon behaviours bound to one weapon entity. Subclasses add projectile components in
 * OnShoot, react to collisions through OnHit, OnHitTank and OnHitTerrain, and call EndTurn once
 * the shot is resolved. The default hooks only hide the inventory on shooting and route hits by
 * tag.
 */
using UnityEngine;
using Tanq.Utils;
using Tanq.Services;

namespace Tanq.Models.Weapons
{
    public class WeaponBase
    {
        public Entitas.Entity Entity;
        public WeaponId Id;
        public Vector3 InitialPosition;
        public Vector3 InitialVelocity;
        public Vector3 InitialDirection;
        public Vector3 Acceleration;
        public Trajectory Trajectory;
        public GameObject Ammo;


        public WeaponBase(Entitas.Entity e)
        {
            Entity = e;
        }        

        /// <summary>
        /// Called when the initial shooting event is processed
        /// </summary>
        public virtual void OnShoot() {

            // Only a human owner's shot closes an open inventory, passing that player's id.
            if (!Entity.weapon.Owner.isAI)
            {
                if (Pools.ui.hasShowInventory)
                {
                    Pools.ui.showInventoryEntity.ReplaceHideInventory(Entity.weapon.Owner.player.playerId);
                }                
            }
        }     
        /// <summary>
        /// Called when the missile hits something
        /// </summary>
        public virtual void OnHit(Vector2 pos, GameObject collision)
        {
            // Colliders tagged Tank go to OnHitTank; anything else counts as terrain.
            if(collision.tag == "Tank")
            {
                OnHitTank(collision);
            } else
            {
                OnHitTerrain(pos);
            }
        }
        /// <summary>
        /// Called when a missile hits the terrain
        /// </summary>
        public virtual void OnHitTerrain(Vector2 pos)
        {
            return;
        }

        /// <summary>
        /// Called when missile hits a tank
        /// </summary>
        public virtual void OnHitTank(GameObject tank)
        {            
            return;
        }
        
        public virtual void OnMidAirTap()
        {
            return;
        }

        public void EndTurn()
        {
            // GetSingleEntity returns null when no entity is turn-ready, and then the call does
            // nothing; otherwise that entity gets the TurnEnd flag.
            Entitas.Entity e = Pools.core.GetGroup(CoreMatcher.TurnReady).GetSingleEntity();
            if (e != null)
            {
                e.IsTurnEnd(true);
            }
        }

    }
}
