/*
 * Turns each batch of UIShop additions into a single request to show the SHOP panel through
 * ShowPanelSystem.
 */
using System.Collections.Generic;
using Entitas;

public class ShopPanelSystem : IReactiveSystem {
    
    public ShopPanelSystem() {
        
    }

    public void Execute(List<Entity> entities) {
       Pools.ui.CreateEntity().AddUIShowPanel(PanelType.SHOP);  
    }

    public TriggerOnEvent trigger { get { return UiMatcher.UIShop.OnEntityAdded(); } }
}
