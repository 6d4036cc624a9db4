/*
 * When an entity gains a GravityProjectile component, copies its velocity once onto the
 * Rigidbody2D of its view object, leaving later motion to Unity's 2D physics.
 */
using System.Collections.Generic;
using Entitas;
using Tanq.Utils;
using UnityEngine;

public class GravityProjectileSystem : IReactiveSystem, ISetPool {

    private Pool _pool;

    public GravityProjectileSystem() { }

    public TriggerOnEvent trigger { get {return CoreMatcher.GravityProjectile.OnEntityAdded();} }

    public void SetPool(Pool pool) {
        _pool = pool;
    }

    public void Execute(List<Entity> entities) {
        foreach (var e in entities) {
            // Entities without a view object, or whose object has no Rigidbody2D, are skipped.
            if (e.view.gameObject != null) {
                var rb2D = e.view.gameObject.GetComponent<Rigidbody2D>();
                if (rb2D != null) {
                    rb2D.velocity = e.gravityProjectile.velocity;
                }
            }
        }
    }
}
