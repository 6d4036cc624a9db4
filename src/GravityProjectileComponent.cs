/*
 * Core-context Entitas component carrying a velocity and an acceleration vector per entity.
 */
using UnityEngine;
using Entitas;

[Core]
public class GravityProjectileComponent : IComponent {
    public Vector3 velocity;
    public Vector3 acceleration;
}
