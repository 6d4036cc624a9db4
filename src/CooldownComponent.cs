/*
 * Core-pool component that stores a single integer tick count.
 */
using UnityEngine;
using Entitas;

[Core]
public class CooldownComponent : IComponent {
    public int tick;
}
