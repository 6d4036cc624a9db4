/*
 * Reactivates the inventory root of the player named by each ShowInventory request and slides its
 * primary button in, without touching the weapons container.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

public class InventoryShowSystem : IReactiveSystem {
    public InventoryShowSystem() { }

    /// <summary>
    /// Runs when ShowInventory is added or replaced; hiding is InventoryHideSystem's work.
    /// </summary>
    public TriggerOnEvent trigger { get {return UiMatcher.ShowInventory.OnEntityAdded();} }

    public void Execute(List<Entity> entities) {
        foreach (var e in entities) {
            var inventory = Pools.ui.GetGroup(UiMatcher.InventoryUI).GetEntities().FirstOrDefault(i => i.inventoryUI.PlayerId == e.showInventory.PlayerId);
            if (inventory != null) {
                // The root is activated first so the button is visible while its GUIAnim moves it
                // in; a player with no InventoryUI entity is skipped.
                inventory.inventoryUI.gameObject.SetActive(true);

                var animator = inventory.inventoryUI.button.GetComponent<GUIAnim>();
                if (animator) {
                    animator.MoveIn();        
                }
            }
        }
    }
}
