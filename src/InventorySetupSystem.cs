/*
 * Builds a player's inventory HUD when an InventoryUI entity is added for a tank: it instantiates
 * the inventory prefab under the GUI object, fills a weapons container with one icon per inventory
 * weapon and wires the buttons. The created objects are stored on the InventoryUI component, where
 * the show and hide systems find them later. The primary button toggles the container through the
 * shared showing flag, and tapping a weapon icon closes the container and selects that weapon.
 * Initialize must run first, since it supplies the parent object and both slot background sprites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Tanq.Models.Weapons;
using UnityEngine;
using UnityEngine.UI;

public class InventorySetupSystem : IReactiveSystem, IInitializeSystem {

    private GameObject uiContainer;
    private Sprite activeWeaponContainer;
    private Sprite weaponContainer;
    
    public InventorySetupSystem() { }
    
    public void Initialize() {
        // With no GUI-tagged object a new empty GUI object is created, so the inventory always has
        // a parent.
        uiContainer = GameObject.FindWithTag("GUI");

        if (uiContainer == null) {
            uiContainer = new GameObject("GUI");
        }
        
        Sprite[] sprites = Resources.LoadAll<Sprite>("UI/button_choose_weapon_background");
        // The sprite sheet must hold at least two sprites: index 0 is the normal slot background,
        // index 1 the highlighted one for the active weapon.
        weaponContainer = sprites[0];
        activeWeaponContainer = sprites[1];
    }
    
    public TriggerOnEvent trigger { get { return UiMatcher.InventoryUI.OnEntityAdded(); } }
    
    public void Execute(List<Entity> entities) {
        foreach (var e in entities) {
            var tank = Pools.core.GetGroup(CoreMatcher.Tank).GetEntities().FirstOrDefault(p => p.tank.id == e.inventoryUI.PlayerId);
            if (tank != null) {
                InitializeInventory(e, tank);
            }
        }
    }

    private void InitializeInventory(Entity invUi, Entity player) {

        GameObject inv = null; 
        
        var invResourceKey = "HUD/Inventory";
        var invGameobject = Resources.Load<GameObject>(invResourceKey);
        try {
            // Instantiate throws when the resource did not load; the exception is logged and inv
            // stays null, so nothing is built.
            inv = UnityEngine.Object.Instantiate(invGameobject);
        }
        catch (Exception) {
            Debug.Log("Cannot instantiate resource " + invResourceKey + ", " + invGameobject);
        }
	
        if (inv != null) {
            inv.name = inv.name + " " + invUi.inventoryUI.PlayerId;
            // Passing false keeps the prefab's UI layout relative to the GUI parent;
            // SetAsFirstSibling draws it behind the parent's other children.
            inv.transform.SetParent(uiContainer.transform, false);
            inv.transform.SetAsFirstSibling();
            
            invUi.inventoryUI.gameObject = inv;
            
            var weaponsContainer = FindInChildrenByTag(inv, "Inventory_WeaponsContainer");
            invUi.inventoryUI.container = weaponsContainer;
            var containerAnimator = weaponsContainer.GetComponent<GUIAnim>();
            if (containerAnimator) {
                // The container and the primary button are moved out at once so the HUD starts
                // closed.
                containerAnimator.MoveOut();    
            }

            var primaryButtonGO = FindInChildrenByTag(inv, "Inventory_PrimaryButton");
            invUi.inventoryUI.button = primaryButtonGO;
            if (primaryButtonGO) {
                var buttonAnimator = primaryButtonGO.GetComponent<GUIAnim>();
                if (buttonAnimator) {
                    buttonAnimator.MoveOut();
                }

                var primaryButton = primaryButtonGO.GetComponent<Button>();
                if (primaryButton) {
                    primaryButton.onClick.AddListener(() => ToggleItems(invUi, containerAnimator));
                }
            }

            foreach (var weapon in player.inventory.weapons) {
                var iconPath = GetWeaponIcon(weapon.Key);
                // Uses the first sprite found at UI/Weapons plus the sheet name from
                // GetWeaponIcon.
                var icon = Resources.LoadAll<Sprite>("UI/Weapons/" + iconPath)[0];
                var weaponIcon = CreateWeaponIcon(weapon, weapon.Key == player.inventory.activeWeapon, icon);
                    
                if (weaponIcon) {
                    weaponIcon.name = weapon.Key.ToString();

                    weaponIcon.transform.SetParent(weaponsContainer.transform);
                    var button = weaponIcon.GetComponent<Button>();
                    if (button != null) {
                        // A tap closes the open container first and then tries to select the
                        // weapon; a weapon with a count of 0 still closes the container but stays
                        // unselected.
                        button.onClick.AddListener(() => {
                            ToggleItems(invUi, containerAnimator);
                            SelectWeapon(weapon.Key, player.inventory, primaryButtonGO, weaponsContainer, weaponIcon, icon);
                        });
                    }
                }
            }

            inv.SetActive(false);
        }
    }

    /// <summary>
    /// showing is shared with InventoryHideSystem, which sets it false when hiding, so the first
    /// toggle after a hide opens the container.
    /// </summary>
    private void ToggleItems(Entity inventoryUi, GUIAnim animator) {
        inventoryUi.inventoryUI.showing = !inventoryUi.inventoryUI.showing;
        if (inventoryUi.inventoryUI.showing) {
            animator.MoveIn();
        }
        else {
            animator.MoveOut();
        }
    }

    private void SelectWeapon(WeaponId id, InventoryComponent i, GameObject primary, GameObject container, GameObject weaponIcon, Sprite icon) {
        // Weapons with a count of 0 cannot be selected.
        if (i.weapons[id] == 0) {
            return;
        }

        // Every slot is reset to the normal background before the chosen one is highlighted, so
        // only the chosen slot stays highlighted.
        foreach (Transform icons in container.transform)
        {
            icons.GetComponent<Image>().sprite = weaponContainer;
        }

        weaponIcon.GetComponent<Image>().sprite = activeWeaponContainer;

        var primaryWeaponIcon = primary.transform.GetChild(0);
        primaryWeaponIcon.GetComponent<Image>().sprite = icon;

        i.activeWeapon = id;
    }

    private GameObject CreateWeaponIcon(KeyValuePair<WeaponId, int> weapon, bool isActive, Sprite icon) {
        GameObject weaponIcon = null; 
        
        var resourceKey = "HUD/InventoryItem";
        var gameobject = Resources.Load<GameObject>(resourceKey);
        try {
            weaponIcon = UnityEngine.Object.Instantiate(gameobject);
            
            // The prefab's first child shows the weapon picture, while its root Image is the slot
            // background, left at the prefab default unless the weapon is active.
            weaponIcon.transform.GetChild(0).GetComponent<Image>().sprite = icon;

            if (isActive) {
                weaponIcon.GetComponent<Image>().sprite = activeWeaponContainer;
            }

            var weaponCount = weaponIcon.GetComponentInChildren<Text>();
            // A count of -1 is shown as "-" and a count of 0 as a red "0"; any other count, such
            // as 3, is shown as its number.
            weaponCount.text = weapon.Value == -1 ? "-" : weapon.Value.ToString();

            if (weapon.Value == 0) {
                weaponCount.color = Color.red;
            }
        }
        catch (Exception) {
            // Failures are logged; weaponIcon is null only if Instantiate itself failed, and the
            // caller skips null icons.
            Debug.Log("Cannot instantiate resource " + resourceKey + ", " + gameobject);
        }
        
        return weaponIcon;
    }

    private string GetWeaponIcon(WeaponId id) {
        // Maps each known weapon id to its icon sprite sheet name; any other id gives an empty
        // string.
        switch (id) {
            case WeaponId.BULLET:
                return "weapon_01_basic";
            case WeaponId.MISSILE:
                return "weapon_03_rocket";
            case WeaponId.DRILL:
                return "weapon_05_drill";
            case WeaponId.GRANADE:
                return "weapon_09_green_grenade";
            case WeaponId.NUKE:
                return "weapon_12_nuke";            
            default:
                return String.Empty;
        }
    }

    private GameObject FindInChildrenByTag(GameObject go, String tag) {
        // Only direct children are searched; the first with the tag is returned, or null if none
        // has it.
        foreach (Transform t in go.transform) {
            if (t.tag == tag) {
                return t.gameObject;
            }
        }
        return null;
    }
}
