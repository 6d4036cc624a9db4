/*
 * Core component with velocity and acceleration vectors, the same fields as
 * GravityProjectileComponent.
 */
using UnityEngine;
using Entitas;

[Core]
public class ProjectileComponent : IComponent {
    public Vector3 velocity;
    public Vector3 acceleration;
}
