/*
 * Turns a one-finger drag on a player tank into a shot, slingshot style. Pressing records a start
 * point. Dragging away from it turns the barrel toward the opposite direction and updates the
 * power meter and the trajectory preview. Releasing calls the tank's shoot listener with the
 * muzzle position, direction and power. SetPool must run before Initialize, which builds the shot
 * power HUD entity that Execute and CancelAiming use. A two-finger pan callback cancels any aim,
 * makes the camera follow a pan target, and moves that target within bounds centred on the world
 * origin.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using UnityEngine.EventSystems;
using Com.LuisPedroFonseca.ProCamera2D;
using Tanq.Utils;

public class AimSystem : ISetPool, IExecuteSystem, IInitializeSystem
{
    Group _group;
    GameObject uiContainer;
    GameObject panBounds;
    Entity aimerEntity = null;
    Entity trajectoryEntity = null;
    /// <summary>
    /// Created by InitializeShotPower. Execute and CancelAiming dereference it, so aiming depends
    /// on the HUD/ShotPower prefab loading.
    /// </summary>
    Entity shotPowerEntity = null;
    private float maxPower = Constants.MAX_POWER;

    bool _panning = false; // Flags whether a pan gesture is happening


    public AimSystem()
    {
    }

    public void SetPool(Pool pool)
    {
        // Only entities that carry both Aim and Player respond to touch input.
        _group = pool.GetGroup(Entitas.Matcher.AllOf(CoreMatcher.Aim, CoreMatcher.Player));
    }

    public void Initialize()
    {
        // Find the UI gameobject to place immediate gameobject objects on
        uiContainer = GameObject.FindWithTag("GUI");
        // Without a GUI-tagged object, an empty one is created so the shot power meter still has a
        // parent.
        if (uiContainer == null)
        {
            uiContainer = new GameObject("GUI");
        }

        // Initialize the basic components needed ////////////////////////////
        InitializeAimer();
        InitializeShotPower();

        // Apply all non-persisteny config from settings on initial entities
        foreach (Entity e in _group.GetEntities())
        {
            // Overwrites these values on every start. A drag must move more than 1 world unit
            // before the barrel turns, and 10 scales the per-frame lerp toward the aim direction.
            e.aim.minDrag = 1;
            e.aim.rotationSpeed = 10f;
        }

        // Its scale defines the pan limits in CallbackPanning.
        panBounds = GameObject.FindWithTag(Constants.PAN_BOUNDS);
        // Capture pan gesture
        SimpleGesture.WhilePanning(CallbackPanning);
    }

    // Execute is called on each sub system every frame
    public void Execute()
    {
        foreach (Entity e in _group.GetEntities())
        {

            // allow shooting if not panning or zooming
            bool allowedToShoot = Input.touchCount == 1 && !ProCamera2D.Instance.GetComponent<ProCamera2DPanAndZoom>().ZoomStarted();
            // Aiming requires exactly one touch, no zoom in progress, a running game (timeScale
            // above zero) and no active pan lock.
            if (e.hasAim && e.aim.canAim && Time.timeScale > 0 && allowedToShoot && !_panning)
            {
                // First finger test to see if a shot starts
                if (Input.GetMouseButtonDown(0) && !HitUIButton())
                {
                    
                    // The start point is stored in world space on the tank's own z plane, so later
                    // distances ignore depth.
                    Vector3 temp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    e.aim.aiming = true;
                    e.aim.from = new Vector3(temp.x, temp.y, e.view.gameObject.transform.position.z);
                    e.aim.anim.SetBool("AIMING", true);
                    // The meter is shown and reset to zero at the start of each drag.
                    shotPowerEntity.shotPowerDisplay.gameObject.SetActive(true);
                    shotPowerEntity.ReplaceShootPower(0);
                    // The preview starts at 1.6 times the barrel's offset from the tank centre,
                    // just beyond the barrel pivot.
                    var position = e.view.gameObject.transform.position + (e.barrelView.gameObject.transform.position - e.view.gameObject.transform.position) * 1.6f;
                    Pools.core.trajectoryEntity.trajectory.gameObject.transform.position = position;
                    Pools.core.trajectoryEntity.trajectory.gameObject.SetActive(true);
                }

                if (e.aim.aiming && Input.GetMouseButton(0))
                {
                    var panAndZoom = ProCamera2D.Instance.GetComponent<ProCamera2DPanAndZoom>();
                    // A zoom that starts mid-drag cancels the aim. The return also skips any
                    // remaining entities for this frame.
                    if(panAndZoom.ZoomStarted())
                    {
                        CancelAiming(e);
                        return;
                    }

                    Vector3 temp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    Vector3 current = new Vector3(temp.x, temp.y, e.view.gameObject.transform.position.z);
                    // Jitter within minDrag of the start point leaves the aim and the meter
                    // unchanged.
                    if (Vector3.Distance(e.aim.from, current) > e.aim.minDrag)
                    {
                        e.aim.to = current;
                        // Calculate rotation to face target - top-down only
                        Vector3 rotation = (e.aim.from - e.aim.to);

                        // The barrel points from the current finger position back toward the start
                        // point, so pulling back fires forward. Lerp with deltaTime times
                        // rotationSpeed eases the barrel toward that direction instead of
                        // snapping.
                        e.barrelView.gameObject.transform.rotation = Quaternion.Lerp(e.barrelView.gameObject.transform.rotation, Quaternion.FromToRotation(Vector3.right, rotation.normalized), Time.deltaTime * e.aim.rotationSpeed);

                        float power = CurrentPower(e);
                        shotPowerEntity.ReplaceShootPower(power);

                        // The muzzle is 0.6 units along the barrel's right axis, the axis
                        // FromToRotation aligns with the aim.
                        Vector3 startPos = e.barrelView.gameObject.transform.position + e.barrelView.gameObject.transform.right * 0.6f;
                        Vector3 velocity = ((e.aim.from - e.aim.to).normalized);
                        Vector3 position = velocity - startPos;
                        // The trajectory entity receives the unit direction times power as launch
                        // velocity, which TrajectorySystem draws as the dotted arc.
                        Pools.core.trajectoryEntity.ReplaceTrajectory(
                            Pools.core.trajectoryEntity.trajectory.gameObject, 
                            Pools.core.trajectoryEntity.trajectory.lineRenderer, 
                            velocity * power);

                    }
                }
                // On release, direction and power are recomputed from the release point, even if
                // the last move stayed within minDrag.
                if (e.aim.aiming && Input.GetMouseButtonUp(0))
                {
                    Vector3 temp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    e.aim.to = new Vector3(temp.x, temp.y, e.view.gameObject.transform.position.z);
                    Vector3 globalDir = (e.aim.from - e.aim.to).normalized;
                    float power = CurrentPower(e);
                    // The origin uses the same 0.6 muzzle offset as the preview. The listener is
                    // the one ShootSystem registered through AddShoot.
                    e.shoot.shootListener.OnShoot(e, e.barrelView.gameObject.transform.position + e.barrelView.gameObject.transform.right * 0.6f, globalDir, power);
                    CancelAiming(e);
                }


            }
        }
    }

    /// <summary>
    /// Clears the aiming flag and hides the trajectory and power meter. Called on release, when a
    /// zoom starts, and when a pan starts.
    /// </summary>
    void CancelAiming(Entity e)
    {
        e.aim.aiming = false;
        Pools.core.trajectoryEntity.trajectory.gameObject.SetActive(false);
        e.aim.anim.SetBool("AIMING", false);
        shotPowerEntity.shotPowerDisplay.gameObject.SetActive(false);
        shotPowerEntity.ReplaceShootPower(0);
    }

    /// <summary>
    /// Raycasts the pointer against every UI raycaster in the current EventSystem. Any hit blocks
    /// starting an aim, not only hits on buttons.
    /// </summary>
    private bool HitUIButton()
    {
        PointerEventData pointer = new PointerEventData(EventSystem.current);
        pointer.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

        List<RaycastResult> raycastResults = new List<RaycastResult>();

        EventSystem.current.RaycastAll(pointer, raycastResults);

        return raycastResults.Count>0;        
    }

    // Caps the power of the shot to a maximum depending on how far the aim action is extended
    float CurrentPower(Entity e)
    {
        // Drag length times 5, clamped between 1 and maxPower. For example, a 0.1 unit drag gives
        // 0.5, which is raised to 1.
        return Mathf.Clamp((e.aim.from - e.aim.to).magnitude * 5f, 1, maxPower);
    }

    #region Initializations

    /// <summary>
    /// Loads and instantiates the HUD/Aimer prefab in a hidden state. If the prefab is missing,
    /// Instantiate throws; the exception is logged and aimerEntity stays null.
    /// </summary>
    void InitializeAimer()
    {
        GameObject rd = null;
        string resource = "HUD/Aimer";
        GameObject rdPrefab = Resources.Load<GameObject>(resource);

        try
        {
            rd = GameObject.Instantiate(rdPrefab) as GameObject;
        }
        catch (Exception)
        {
            Debug.Log("Cannot instantiate resource " + resource + ", " + rdPrefab);
        }

        if (rd != null)
        {
            // set it off in the distance so it doesn't show in the next frame update
            rd.SetActive(false);
            
            aimerEntity = Pools.ui.CreateEntity ();
            aimerEntity.AddAimer (rd);
        }
    }

    /// <summary>
    /// Follows the same load pattern as InitializeAimer, but parents the meter under the GUI
    /// container (keeping its local layout) and creates it in the UI pool with a ShootPower of 0.
    /// </summary>
    void InitializeShotPower() {
        GameObject rd = null;
        string resource = "HUD/ShotPower";
        GameObject rdPrefab = Resources.Load<GameObject>(resource);

        try
        {
            rd = GameObject.Instantiate(rdPrefab) as GameObject;
        }
        catch (Exception)
        {
            Debug.Log("Cannot instantiate resource " + resource + ", " + rdPrefab);
        }

        if (rd != null)
        {
            // set its parent to the UI
            rd.transform.SetParent(uiContainer.transform, false);

            // set it off in the distance so it doesn't show in the next frame update
            rd.SetActive(false);

            // add it to the UI pool
            shotPowerEntity = Pools.ui.CreateEntity()
                                       .AddShotPowerDisplay(rd)
                                       .AddShootPower(0);
        }
    }

    #endregion
    
    #region Pan

    /// <summary>
    /// Only a two-touch pan moves the camera. One-touch moves are left to aiming.
    /// </summary>
    public void CallbackPanning(GestureInfoPan pan)
    {
        // Moving panel with two fingers
        if (Input.touchCount == 2)
        {
            // Requires at least one aiming player entity; the first one has its aim cancelled.
            Entity e = _group.GetEntities()[0];
            if (e != null)
            {
                CancelAiming(e);
            }
            _panning = true; // Lock touch movement for aiming
            GameObject go = ProCamera2D.Instance.GetComponent<ProCamera2DPanAndZoom>().GetPanTarget();

            CameraFollowOnlyPanTarget(go);

            // The bounds extend half the pan-bounds object's scale on each side of the world
            // origin, not of that object's position.
            float halfWidth = panBounds.transform.localScale.x / 2f;
            float halfHeight = panBounds.transform.localScale.y / 2f;

            float minX = -halfWidth;
            float maxX = halfWidth;

            float minY = -halfHeight;
            float maxY = halfHeight;

            // Each axis moves against the finger delta scaled by deltaTime, and stays put if the
            // result would leave the bounds. For example, with halfWidth 10, x = 9.9, delta.x =
            // -20 and deltaTime 0.02, the new x would be 10.3, so x stays 9.9.
            float x = go.transform.position.x - pan.deltaDirection.x * Time.deltaTime;
            if (x < minX || x > maxX)
            {
                x = go.transform.position.x;
            }

            float y = go.transform.position.y - pan.deltaDirection.y * Time.deltaTime;
            if (y < minY || y > maxY)
            {
                y = go.transform.position.y;
            }
            go.transform.position = new Vector3(x, y, go.transform.position.z);

            _panning = false; // Release touch movement for pan
        }
    }

    public void CallbackStopPanning(GestureInfoPan pan)
    {
        // Releases the pan lock so aiming can resume.
        _panning = false;
    }

    /// <summary>
    /// Does nothing if a camera target already carries the pan object's name. Otherwise it moves
    /// the pan object onto the first aiming tank and replaces every camera target with one named
    /// "PC2DPanTarget", so the camera follows only the pan.
    /// </summary>
    void CameraFollowOnlyPanTarget(GameObject go)
    {
        foreach (CameraTarget ct in ProCamera2D.Instance.CameraTargets)
        {
            if (ct.TargetName == go.name)
            {
                return;
            }
        }

        Entity e = _group.GetEntities()[0];
        if (e != null)
        {
            go.transform.position = e.view.gameObject.transform.position;
        }

        ProCamera2D.Instance.CameraTargets.Clear();
        CameraTarget pan = new CameraTarget
        {
            TargetTransform = go.transform,
            TargetInfluenceH = 1f,
            TargetInfluenceV = 1f,
            TargetName = "PC2DPanTarget",
        };
        ProCamera2D.Instance.CameraTargets.Add(pan);
    }
    #endregion
}
