/*
 * Entitas component for the Core context with no fields, so only its presence on an entity carries
 * meaning.
 */
using UnityEngine;
using Entitas;

[Core]
public class AIComponent : IComponent {
}
