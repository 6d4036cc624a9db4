/*
 * Core component bundling an owner entity, position, velocity and acceleration vectors, a WeaponId
 * and a WeaponBase.
 */
using UnityEngine;
using Tanq.Models.Weapons;
using Entitas;

[Core]
public class WeaponComponent : IComponent {
    public Entity Owner;
    public Vector3 Position;
    public Vector3 Velocity;
    public Vector3 Acceleration;
    public WeaponId Id;
    public WeaponBase Weapon;
}
