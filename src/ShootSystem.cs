/*
 * Registers itself as the shoot listener on every tank at startup and resolves each shot that the
 * aim input fires. If the 0.3 unit raycast from the muzzle hits something, the shot explodes at
 * the muzzle, may damage a tank, and ends the turn. Otherwise it spawns a projectile entity, which
 * WeaponSystem turns into a weapon object. In both cases the turn timer text pulses and fades, and
 * the turn-time listener is told to stop. SetPool must run before Initialize.
 */
using System;
using System.Linq;
using Entitas;
using UnityEngine;
using Tanq.Utils;
using Tanq.Models.Weapons;
using Random = UnityEngine.Random;
using Com.LuisPedroFonseca.ProCamera2D;

public class ShootSystem : ISetPool, IShootListener, IInitializeSystem
{
    Group _group;
    Pool _pool;
    GameObject uiContainer;
    GameSfxController sfxController;

    /// <summary>
    /// Stored in each tank's Shoot component. OnShoot itself uses the power passed in by the
    /// caller.
    /// </summary>
    float baseShootPower = 3f;
    float maxShootPower = 20f;
    float minShootPower = 1f;

    public ShootSystem()
    {
    }

    public void Initialize()
    {
        // Find the UI gameobject to place immediate gameobject objects on
        uiContainer = GameObject.FindWithTag("GUI");
        if (uiContainer == null)
        {
            uiContainer = new GameObject("GUI");
        }

        // Requires an object tagged SfxPlayer that carries a GameSfxController.
        sfxController = GameObject.FindWithTag("SfxPlayer").GetComponent<GameSfxController>();

        // Process on the starting entities
        foreach (Entity e in _group.GetEntities())
        {
            e.AddShoot(this, baseShootPower, minShootPower, maxShootPower);
        }
    }

    public void OnShoot(Entity e, Vector3 origin, Vector3 dir, float power)
    {       
        sfxController.PlayShoot();
        // A hit within 0.3 units of the muzzle means the barrel is against something, so no
        // projectile is spawned.
        RaycastHit2D raycast = Physics2D.Raycast(origin, dir, 0.3f);
        if (raycast.collider != null)
        {
            // The nuke uses its own explosion prefab with values (5, true). Every other weapon
            // uses the alt prefab with (0.8, false).
            if (e.inventory.activeWeapon == WeaponId.NUKE)
            {
                _pool.CreateEntity()
                    .AddResource("Explosions/ExplosionNuke")
                    .AddPosition(origin)
                    .AddExplosion(5f, true);
            }
            else
            {
                _pool.CreateEntity()
                    .AddResource("Explosions/ExplosionAlt")
                    .AddPosition(origin)
                    .AddExplosion(0.8f, false);
            }

            if (raycast.collider.gameObject.tag == "Tank")
            {
                // Finds the tank entity whose view is the hit object, removes one health point,
                // and at zero or below marks it dead and flags it for destruction, which
                // TankDestructionSystem reacts to by hiding it.
                Entity tank = Pools.core.GetGroup(CoreMatcher.Tank).GetEntities().FirstOrDefault(p => p.view.gameObject == raycast.collider.gameObject);
                tank.health.current--;

                if (tank.health.current <= 0)
                {
                    tank.health.isDead = true;
                    tank.isDestruction = true;
                }
            }

            // A point-blank shot ends the turn immediately by adding TurnEnd to the single
            // TurnReady entity.
            Entity readyTurn = Pools.core.GetGroup(CoreMatcher.TurnReady).GetSingleEntity();
            readyTurn.IsTurnEnd(true);
        }
        else
        {
            // Bullets need no stock. Other weapons need a positive count in the inventory's weapon
            // table, or nothing is fired.
            if (e.inventory.activeWeapon == WeaponId.BULLET || e.inventory.weapons[e.inventory.activeWeapon] > 0)
            {
                Entity projectile = _pool.CreateEntity();
                // The initial velocity is direction times power, with acceleration of 22 units
                // downward, the same gravity TrajectorySystem uses for the preview.
                projectile.AddWeapon(e, origin, dir * power, -Vector3.up * 22f, e.inventory.activeWeapon, null);
                projectile.AddUseWeapon(e, e.inventory.activeWeapon);
                
                // BarrelSystem assigns this animator only when the barrel prefab contains one.
                if (e.barrel.anim != null)
                {
                    e.barrel.anim.SetTrigger("fire");
                }
            }
        }

        // The timer grows to 1.5 times its scale over 0.2 s, shrinks back over 0.4 s after a 0.2 s
        // delay, and its text fades out over 0.5 s. This happens even when no projectile is fired.
        Vector3 currentScale = Pools.ui.turnTime.rect.localScale;
        LeanTween.scale(Pools.ui.turnTime.rect, currentScale * 1.5f, 0.2f);
        LeanTween.scale(Pools.ui.turnTime.rect, currentScale, 0.4f).setDelay(0.2f);
        LeanTween.alphaText(Pools.ui.turnTime.rect, 0, 0.5f);

        // Hide the time to shot
        Pools.listeners.turnTimeListener.listener.OnStopTime();
    }

    #region Initializations

    public void SetPool(Pool pool)
    {
        _pool = pool;
        _group = pool.GetGroup(Entitas.Matcher.AllOf(CoreMatcher.Tank));
    }

    /// <summary>
    /// Returns a new instance of the named prefab, or null if it cannot be instantiated.
    /// </summary>
    private GameObject SpawnBullet(string name)
    {
        GameObject go = Resources.Load<GameObject>(name);
        GameObject newGo = null;
        try
        {
            newGo = GameObject.Instantiate(go) as GameObject;
        }
        catch (Exception)
        {
            Debug.Log("Cannot instantiate " + go);
        }

        return newGo;
    }

    /// <summary>
    /// Replaces all camera targets with this one object, so the camera follows only it.
    /// </summary>
    private void CenterOnWeapon(GameObject go)
    {
        CameraTarget weaponTarget = new CameraTarget
        {
            TargetTransform = go.transform,
            TargetInfluenceH = 1f,
            TargetInfluenceV = 1f,
        };
        ProCamera2D.Instance.CameraTargets.Clear();
        ProCamera2D.Instance.CameraTargets.Add(weaponTarget);
    }
    #endregion
}
