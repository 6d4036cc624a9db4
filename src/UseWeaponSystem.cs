/*
 * Reacts when UseWeapon is added: it takes one from the user's stock of that weapon and writes the
 * new count into that player's inventory UI. When the stock reaches zero, it switches the player
 * to bullets and moves the highlight to the bullet button. Initialize must run first, because it
 * loads the two background sprites that this switch uses.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Tanq.Models.Weapons;
using UnityEngine;
using UnityEngine.UI;

public class UseWeaponSystem : IReactiveSystem, IInitializeSystem
{
    private Sprite activeWeaponContainer;
    private Sprite weaponContainer;
    
    public UseWeaponSystem() {   }

    public TriggerOnEvent trigger { get { return CoreMatcher.UseWeapon.OnEntityAdded(); } }

    public void Initialize()
    {
        // Index 0 becomes the normal background and index 1 the active one, so a sheet with fewer
        // than two sprites throws.
        var images = Resources.LoadAll<Sprite>("UI/button_choose_weapon_background");
        weaponContainer = images[0];
        activeWeaponContainer = images[1];
    }
    
    public void Execute(List<Entity> entities)
    {
        foreach(var e in entities)
        {
            // NONE spends no stock, and bullets are unlimited.
            if (e.useWeapon.Id == WeaponId.NONE || e.useWeapon.Id == WeaponId.BULLET) continue;
            
            // The entity in useWeapon.e owns the inventory. Reading after the decrement makes
            // total the stock left, so 3 becomes 2.
            e.useWeapon.e.inventory.weapons[e.useWeapon.Id]--;
            var total = e.useWeapon.e.inventory.weapons[e.useWeapon.Id];

            // The UI entity is matched by its PlayerId to the using entity's player id.
            var inventoryUIEntity = Pools.ui.GetGroup(UiMatcher.InventoryUI).GetEntities().FirstOrDefault(ui => ui.inventoryUI.PlayerId == e.useWeapon.e.player.playerId);
            var invBlock = inventoryUIEntity.inventoryUI.container;
            // Weapon buttons are found by the WeaponId's ToString name, and each button has a
            // direct child called Qty that holds the Text.
            var weaponB = FindChildWithName(invBlock, e.useWeapon.Id.ToString());
            var qtyText = FindChildWithName(weaponB, "Qty");
            var text = qtyText.GetComponent<Text>();
            text.text = total.ToString();
            
            // Only an exact zero triggers the fallback, which also turns the count red.
            if (total == 0)
            {
                text.color = Color.red;
                var weaponBGameObj = FindChildWithName(invBlock, WeaponId.BULLET.ToString());
                // Every child of the inventory block is reset to the normal background before the
                // bullet button gets the active one, so only that button looks selected.
                foreach (Transform gameObj in invBlock.transform)
                {
                    gameObj.GetComponent<Image>().sprite = weaponContainer;
                }
                weaponBGameObj.GetComponent<Image>().sprite = activeWeaponContainer;
                var icon = FindChildWithName(weaponBGameObj, "Icon");
                // The first child image of the main inventory button copies the bullet icon, and
                // then activeWeapon becomes BULLET.
                inventoryUIEntity.inventoryUI.button.transform.GetChild(0).GetComponent<Image>().sprite = icon.GetComponent<Image>().sprite;
                e.useWeapon.e.inventory.activeWeapon = WeaponId.BULLET;
            }
        }
    }

    /// <summary>
    /// Searches only direct children, not deeper descendants, and returns null when no name
    /// matches.
    /// </summary>
    GameObject FindChildWithName(GameObject go, string name)
    {
        foreach (Transform obj in go.transform)
        {
            if (obj.name == name)
            {
                return obj.gameObject;
            }
        }
        return null;
    }
}
