/*
 * Core component holding an int, an active WeaponId and a WeaponId-to-int dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using Tanq.Models.Weapons;
using Entitas;

[Core]
public class InventoryComponent : IComponent {
    public int money;
    public WeaponId activeWeapon;
    public Dictionary<WeaponId, int> weapons;
}
