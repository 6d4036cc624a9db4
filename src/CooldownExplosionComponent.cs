/*
 * Core-pool component that stores a whole number of seconds.
 */
using UnityEngine;
using Entitas;

[Core]
public class CooldownExplosionComponent : IComponent {
    public int seconds;
}
