using Entitas;
using UnityEngine;

/// <summary>
/// Registers the round-end and shop panels hidden and the pause button visible, found by tag.
/// </summary>
public class CreateGUISystem : IInitializeSystem
{
    public void Initialize()
    {        
        Pools.ui.CreateEntity().AddUIPanel(false, GameObject.FindWithTag("RoundPanel"), PanelType.ROUND_END);
        Pools.ui.CreateEntity().AddUIPanel(true, GameObject.FindWithTag("PauseBtn"), PanelType.PAUSE);        
        Pools.ui.CreateEntity().AddUIPanel(false, GameObject.FindWithTag("ShopPanel"), PanelType.SHOP);
    }    
}
