/*
 * Core-pool component with an explosion radius and a big flag.
 */
using UnityEngine;
using Entitas;

[Core]
public class ExplosionComponent : IComponent {
    public float radius;
    public bool isBig;
}
