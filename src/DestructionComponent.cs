/*
 * Core-pool component with no data, so only its presence matters.
 */
using UnityEngine;
using Entitas;

[Core]
public class DestructionComponent : IComponent {
}
