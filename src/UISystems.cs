/*
 * Registers the UI systems in run order: panel creation first, then panel state, showing, hiding,
 * shot power, the inventory's setup, show and hide, and finally the shop panel.
 */
using Entitas;

public class UISystems : Feature
{
    public UISystems(Pool pool) : base("UISystems")
    {
        Add(pool.CreateSystem<CreateGUISystem>());
        Add(pool.CreateSystem<PanelSystem>());
        Add(pool.CreateSystem<ShowPanelSystem>());
        Add(pool.CreateSystem<HidePanelSystem>());
        Add(pool.CreateSystem<ShotPowerSystem>());
        Add(pool.CreateSystem<InventorySetupSystem>());
        Add(pool.CreateSystem<InventoryShowSystem>());
        Add(pool.CreateSystem<InventoryHideSystem>());    
        Add(pool.CreateSystem<ShopPanelSystem>());
    }
}
