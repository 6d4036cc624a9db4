/*
 * Prepares the turn HUD and begins each turn's wait phase. Initialize instantiates three HUD
 * prefabs under the GUI container and stores them as components on one UI-pool entity, where other
 * systems read them as currentTurn, turnTime and turnIndicator. When TurnStart is added, every
 * wait-start listener receives the tank, which starts TurnWaitStartSystem's countdown, and the
 * camera is set to follow that tank.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using Entitas;
using System;
using System.Collections.Generic;
using Tanq.Utils;
using UnityEngine;
using UnityEngine.UI;

public class TurnStartSystem : ISetPool, IInitializeSystem, IReactiveSystem {
    private Entity turnIndicator;
    private Entity turnGuiEntity;
    private GameObject uiContainer;
    private Group waitListeners;

    public void SetPool(Pool pool) {
        waitListeners = Pools.listeners.GetGroup(ListenersMatcher.WaitStartListener);
    }

    public void Initialize() {
        turnGuiEntity = Pools.ui.CreateEntity();

        // A missing "GUI" object is replaced by an empty one so the HUD items still have a parent.
        uiContainer = GameObject.FindWithTag("GUI");
        if (uiContainer == null) {
            uiContainer = new GameObject("GUI");
        }

        InitializeTurnName();
        InitializeTurnTime();
        InitializeIndicator();
    }

    public TriggerOnEvent trigger {
        get { return CoreMatcher.TurnStart.OnEntityAdded(); }
    }

    public void Execute(List<Entity> entities) {
        foreach (var startTurn in entities) {
            // The camera call sits inside the listener loop, so it runs once per listener and not
            // at all when no listener is registered.
            foreach (var waiter in waitListeners.GetEntities()) {
                waiter.waitStartListener.listener.WaitStart(startTurn);
                CenterCameraTarget(startTurn.view.gameObject);
            }
        }
    }

    private void InitializeIndicator() {
        var indicator = CreateGO("HUD/TurnIndicator");
        if (indicator != null) {
            // Passing false keeps the prefab's local layout under the new parent instead of
            // preserving its world position.
            indicator.transform.SetParent(uiContainer.transform, false);
            // The indicator and turn name start hidden; TurnWaitStartSystem activates them later
            // in the wait.
            indicator.SetActive(false);
			turnGuiEntity.AddTurnIndicator(indicator);
        }
    }

    private void InitializeTurnName() {
        var name = CreateGO("HUD/CurrentTurn");
        if (name != null) {
            name.transform.SetParent(uiContainer.transform, false);
            name.SetActive(false);
            turnGuiEntity.AddCurrentTurn(string.Empty, name);
        }
    }

    private void InitializeTurnTime() {
        var time = CreateGO("HUD/CurrentTime");
        if (time != null) {
            time.transform.SetParent(uiContainer.transform, false);
            turnGuiEntity.AddTurnTime(time.GetComponent<RectTransform>(), time.GetComponent<Text>());
        }
    }

    /// <summary>
    /// If the load returns null, Instantiate throws; the error is logged and null is returned, so
    /// the matching HUD component is never added.
    /// </summary>
    private GameObject CreateGO(string resource) {
        GameObject instatiated = null;
        var go = Resources.Load<GameObject>(resource);
        try {
            instatiated = GameObject.Instantiate(go);
        } catch (Exception) {
            Debug.Log($"Cannot instantiate resource {resource}, {go}");
        }

        return instatiated;
    }

    private void CenterCameraTarget(GameObject go) {
        var target = new CameraTarget {
            TargetTransform = go.transform,
            TargetInfluenceH = 1,
            TargetInfluenceV = 1,
        };

        // Clearing first leaves this tank as the camera's only target.
        ProCamera2D.Instance.CameraTargets.Clear();
        ProCamera2D.Instance.CameraTargets.Add(target);
    }
}
