/*
 * Consumes UIShowPanel request entities: for each it finds the UIPanel entity of the requested
 * type, activates it and scales it from zero to full size with an elastic tween over half a
 * second, then destroys the request.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class ShowPanelSystem : IReactiveSystem, ISetPool {
    private Group _panels;
    
    public ShowPanelSystem() { }

    public void SetPool(Pool pool) {
        _panels = pool.GetGroup(UiMatcher.UIPanel);
    }

    public void Execute(List<Entity> entities) {
        foreach (var e in entities) {
            ShowPanel(e.uIShowPanel.type);
            Pools.ui.DestroyEntity(e);
        }
    }

    public TriggerOnEvent trigger { get { return UiMatcher.UIShowPanel.OnEntityAdded(); } }

    private void ShowPanel(PanelType panelType) {
        var panel = LookupPanel(panelType);
        panel.uIPanel.gameObject.SetActive(true);
        panel.uIPanel.gameObject.transform.localScale = Vector3.zero;
        LeanTween.scale(panel.uIPanel.gameObject, Vector3.one, 0.5f).setEase(LeanTweenType.easeInOutElastic);
    }

    private Entity LookupPanel(PanelType panelType) {
        // Returns the first panel of that type, or null when none is registered.
        foreach (var p in _panels.GetEntities()) {
            if (p.uIPanel.type == panelType) {
                return p;
            }
        }
        return null;
    }
}
