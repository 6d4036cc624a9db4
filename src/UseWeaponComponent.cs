/*
 * Core component pairing a reference to another Entitas entity with a WeaponId.
 */
using UnityEngine;
using Tanq.Models.Weapons;
using Entitas;

[Core]
public class UseWeaponComponent : IComponent {
    public Entity e;
    public WeaponId Id;
}
