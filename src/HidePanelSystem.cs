/*
 * Hides UI panels on request. Adding a UIHidePanel entity triggers an animated slide of the
 * matching registered panel toward the top of the screen, after which the panel is deactivated.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public class HidePanelSystem : IReactiveSystem, ISetPool
{
    private Group _panels;

    public TriggerOnEvent trigger
    {
        get { return UiMatcher.UIHidePanel.OnEntityAdded(); }
    }

    public void SetPool(Pool pool)
    {
        _panels = pool.GetGroup(UiMatcher.UIPanel);
    }

    public void Execute(List<Entity> entities)
    {
        foreach (var e in entities)
        {
            HidePanel(e.uIHidePanel.type);            
            // The request entity is one-shot and is destroyed once handled.
            Pools.ui.DestroyEntity(e);
        }
    }

    private void HidePanel(PanelType panelType)
    {
        Entity panel = LookupPanel(panelType);
        RectTransform rect = panel.uIPanel.gameObject.GetComponent<RectTransform>();
        // The position is captured before the tween so the completion callback can restore it, and
        // a later show then starts from the original place.
        Vector3 originalPos = rect.position;                
        LeanTween.move(rect, Vector3.up * Screen.height * 2, 1f)
            .setEase(LeanTweenType.easeInOutElastic)
            .setOnComplete(
            () =>
            {
                panel.uIPanel.gameObject.SetActive(false);
                panel.uIPanel.gameObject.transform.position = originalPos;
            });       
    }

    private Entity LookupPanel(PanelType panelType)
    {
        // Returns the first panel of the requested type, or null if none matches.
        foreach (var e in _panels.GetEntities()) {
            if (e.uIPanel.type == panelType) {
                return e;
            }
        }
        return null;
    }
}
