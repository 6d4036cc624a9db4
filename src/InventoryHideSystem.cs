/*
 * Hides the inventory HUD of the player named by each HideInventory request: the primary button
 * slides out, the weapons container slides out if it was open, and the inventory root object is
 * deactivated.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;


public class InventoryHideSystem : IReactiveSystem {
    public InventoryHideSystem() { }

    public TriggerOnEvent trigger { get {return UiMatcher.HideInventory.OnEntityAdded();} }
    
    public void Execute(List<Entity> entities) {
        foreach (var e in entities) {
            // Takes the first InventoryUI entity whose PlayerId matches; with no match the request
            // is ignored.
            var inventory = Pools.ui.GetGroup(UiMatcher.InventoryUI).GetEntities().FirstOrDefault(i => i.inventoryUI.PlayerId == e.hideInventory.PlayerId);

            if (inventory != null) {
                var animator = inventory.inventoryUI.button.GetComponent<GUIAnim>();
                if (animator) {
                    animator.MoveOut();
                }

                if (inventory.inventoryUI.showing) {
                    var containerAnimator = inventory.inventoryUI.container.GetComponent<GUIAnim>();
                    if (containerAnimator) {
                        // Clearing showing keeps ToggleItems in InventorySetupSystem in step, so
                        // the next press of the primary button opens the container again.
                        inventory.inventoryUI.showing = false;
                        containerAnimator.MoveOut();
                    }
                }
                
                inventory.inventoryUI.gameObject.SetActive(false);
            }
        }
    }
}
