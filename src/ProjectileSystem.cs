/*
 * Each frame moves every projectile that has a view under its own velocity and acceleration, turns
 * it to face its direction of travel, and removes it once it passes the left, right or bottom
 * bound, which also ends the current turn. Bounds come from tagged scene objects found in
 * Initialize, and SetPool sets the pool and matcher used on every frame.
 */
using Entitas;
using Tanq.Utils;
using UnityEngine;

public class ProjectileSystem : IExecuteSystem, ISetPool, IInitializeSystem {
    
    private Pool _pool;

    private IMatcher _bulletMatcher;
    private Transform _leftBound;
    private Transform _bottomBound;
    private Transform _rightBound;

    public ProjectileSystem() { }
    
    public void Initialize() {
        _leftBound = GameObject.FindWithTag(Constants.BOUNDS_LEFT).transform;
        _rightBound = GameObject.FindWithTag(Constants.BOUNDS_RIGHT).transform;
        _bottomBound = GameObject.FindWithTag(Constants.BOUNDS_BOTTOM).transform;
    }

    public void SetPool(Pool pool) {
        _pool = pool;
        _bulletMatcher = Matcher.AllOf(CoreMatcher.Projectile, CoreMatcher.View);
    }

    public void Execute() {
        foreach (var e in _pool.GetGroup(_bulletMatcher).GetEntities()) {
            if (e.view.gameObject != null) {
                if (IsOutOfBounds(e.view.gameObject.transform)) {
                    Pools.core.DestroyEntity(e);
                    EndTurn();
                }
                else {
                    // Velocity is updated before position, so each frame moves with the new
                    // velocity; for example acceleration (0, -10) at deltaTime 0.02 lowers the
                    // vertical velocity by 0.2 that frame.
                    e.projectile.velocity += e.projectile.acceleration * Time.deltaTime;
                    e.view.gameObject.transform.position += e.projectile.velocity * Time.deltaTime;

                    // Rotates the object so its local right axis points along the velocity.
                    e.view.gameObject.transform.rotation =
                        Quaternion.FromToRotation(Vector3.right, e.projectile.velocity);
                }
            }
        }
    }

    private bool IsOutOfBounds(Transform t) {
        // There is no top bound, so a projectile above the screen is kept and keeps moving.
        return t.position.x < _leftBound.position.x || t.position.x > _rightBound.position.x ||
               t.position.y < _bottomBound.position.y;
    }

    private void EndTurn() {
        var turnEntity = Pools.core.GetGroup(CoreMatcher.TurnReady).GetSingleEntity();
        // With no TurnReady entity the turn is not flagged as ended.
        if (turnEntity != null) {
            turnEntity.IsTurnEnd(true);
        }
    }
}
