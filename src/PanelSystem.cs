/*
 * Applies a panel's visible flag to its game object whenever a UIPanel component is added, so
 * registered panels start out shown or hidden.
 */
using System.Collections.Generic;
using Entitas;

public class PanelSystem : IReactiveSystem
{
    public TriggerOnEvent trigger
    {
        get { return UiMatcher.UIPanel.OnEntityAdded(); }
    }

    public void Execute(List<Entity> entities)
    {
        foreach (var e in entities)
        {            
            e.uIPanel.gameObject.SetActive(e.uIPanel.visible);
        }
    }
}
