/*
 * Core component holding an IShootListener plus base, minimum and maximum float power values.
 */
using UnityEngine;
using Entitas;

[Core]
public class ShootComponent : IComponent {
    public IShootListener shootListener;
    public float basePower;
    public float minPower;
    public float maxPower;
}
