/*
 * Runs each computer tank through one shot at a time: choose a target, solve a fixed-time
 * ballistic velocity, ease the barrel toward it over several frames, then fire and wait for canAim
 * to be set again. SetPool fills the AI and tank groups that Execute and SearchTarget read. Aiming
 * progress, the solved velocity and the chosen target sit in single fields of the system, so they
 * are shared across all AI entities rather than kept per entity.
 */
using Entitas;
using UnityEngine;
using Tanq.Models.Weapons;
using Tanq.Utils;

public class AIAimSystem : IExecuteSystem, ISetPool
{

    Group _ais;
    Group _enemies;

    bool aimed = false;
    bool rotated = false;
    Vector3 vel;
    Entity _target;
    Entity _targeteer;
    float closest = 0;
    float weakest = 0;
    bool visible;
    float rotationSpeed = 3;
    float startVelocity = 10;
    float minDistance = 2;
    float distanceDiff = 1;
    float hpDiff = 1;
    public void Execute()
    {
        foreach (Entity ai in _ais.GetEntities())
        {
            if (ai.hasAim && ai.aim.canAim && !ai.health.isDead)
            {                
                // A target chosen by another AI is dropped, so each shooter searches from its own
                // position.
                if (_targeteer != ai)
                {
                    _target = null;                    
                }
                if (_target == null)
                {                    
                    SearchTarget(ai);
                }

                // Returning ends this frame's pass over all AI entities, not just this one, when
                // no eligible tank exists.
                if (_target == null)
                {                    
                    return;
                }
                if (!aimed)
                {
                    vel = CalculateAim(ai);
                    aimed = true;
                    ai.aim.anim.SetBool("AIMING", true);
                }
                if (!rotated)
                {   
                    // Vector3.Angle is unsigned, so the barrel's z rotation is the plain angle
                    // from world x to the launch direction; for example, vel (6, 15) gives about
                    // 68 degrees.
                    Quaternion rot = Quaternion.AngleAxis(Vector3.Angle(Vector3.right, vel.normalized), Vector3.forward);
                    // Each frame covers deltaTime times 3 of the remaining turn, so the angle is
                    // approached but never exactly met; the 1 degree check below ends the turning.
                    ai.barrelView.gameObject.transform.rotation = Quaternion.Lerp(ai.barrelView.gameObject.transform.rotation,
                                                                       rot,
                                                                       Time.deltaTime * rotationSpeed);
                    if (Mathf.Abs(Vector3.Angle(vel.normalized, Vector3.right) - Vector3.Angle(Vector3.right, ai.barrelView.gameObject.transform.right)) < 1)
                    {
                        rotated = true;
                        ai.aim.anim.SetBool("AIMING", false);
                    }
                }
                else
                {
                    // Fires on the pass after the barrel settles, from one unit along the barrel's
                    // right axis, with the solved direction and its length as speed.
                    ai.shoot.shootListener.OnShoot(ai, 
                        ai.barrelView.gameObject.transform.position + ai.barrelView.gameObject.transform.right,
                        vel.normalized, 
                        vel.magnitude
                        );                    
                    // Clearing canAim parks this AI until canAim is set again, and resetting both
                    // flags makes the next shot re-solve and re-turn.
                    ai.aim.canAim = false;                     
                    rotated = false;
                    aimed = false;                    
                }                                
            }            
        }
    }
    public void SetPool(Pool pool)
    {
        _ais = pool.GetGroup(Matcher.AllOf(new[] { CoreMatcher.AI }));
        _enemies = pool.GetGroup(Matcher.AllOf(new[] { CoreMatcher.Tank }));
    }

    /// <summary>
    /// Solves the launch velocity that reaches the target in deltaT = 1 under gravity 22, so vy =
    /// dy + 11 and vx = dx, where dx is the plain horizontal offset as finally assigned. A target 4
    /// up and 6 right with zero error gives (6, 15, 0).
    /// </summary>
    Vector3 CalculateAim(Entity me)
    {

        Vector3 missile = me.barrelView.gameObject.transform.position + me.barrelView.gameObject.transform.right;

        float dy = (_target.position.position.y - missile.y + GetErrorMargin());
        float gravity = 22f;
        float deltaT = 1;
        float dx = (_target.position.position - missile).magnitude + GetErrorMargin();
        dx = _target.position.position.x - missile.x;
        float vy = (dy + gravity * deltaT * deltaT / 2) / deltaT;
        float vx = dx / deltaT;

        return new Vector3(vx, vy, 0);
     
    }
    /// <summary>
    /// Random aim error, none once the player is being destroyed
    /// </summary>
    float GetErrorMargin()
    {
        Entity player = Utils.GetPlayer();

        if (player != null && player.isDestruction) {            
            return 0;
        }
        float errorMargin = 5;
        // A value in [-5, 5] is added to dy, shifting vy by the same amount.
        return UnityEngine.Random.Range(-errorMargin, errorMargin);
    }
    /// <summary>
    /// The first eligible tank becomes the candidate. A later one replaces it if it is more than 1
    /// unit nearer, or if it is farther and weaker. Against a candidate at distance 10 with health
    /// 3, a tank at 8.5 wins, one at 9.5 does not, and one at 12 with health 2 wins.
    /// </summary>
    void SearchTarget(Entity me)
    {
        _targeteer = me;
        closest = float.MaxValue;
        weakest = float.MaxValue;

        foreach (Entity enemy in _enemies.GetEntities())
        {
            // Dead tanks, tanks being destroyed and the searcher itself are never chosen.
            if (enemy.health.isDead || enemy.isDestruction || enemy == me)
            {
                continue;
            }            
            if (_target == null)
            {
                SetTarget(me, enemy);
            }
            else
            {
                float d = Vector3.Distance(me.position.position, enemy.position.position);
                if (d + distanceDiff < closest)
                {                    
                    SetTarget(enemy, false, d);
                }
                else if (d > closest && enemy.health.current < weakest)                
                {
                    SetTarget(enemy, false, d);
                }
            }
        }
    }
    void SetTarget(Entity target, bool isVisible, float distance)
    {
        _target = target;
        closest = distance;
        weakest = target.health.current;
        visible = isVisible;
    }
    void SetTarget(Entity me, Entity target, bool isVisible)
    {
        _target = target;
        closest = Vector3.Distance(me.position.position, target.position.position);
        weakest = target.health.current;
        visible = isVisible;
    }
    void SetTarget(Entity me, Entity target)
    {
        _target = target;
        closest = Vector3.Distance(me.position.position, target.position.position);
        weakest = target.health.current;
        visible = IsVisible(me, target);
    }

    bool IsVisible(Entity a, Entity b)
    {
        return true;
    }
}
