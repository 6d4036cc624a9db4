/*
 * Core component carrying a single active flag on its entity.
 */
using UnityEngine;
using Entitas;

[Core]
public class TurnComponent : IComponent {
    public bool active;
}
