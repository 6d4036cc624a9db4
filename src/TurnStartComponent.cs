/*
 * Core marker component with no fields, meaningful only by being present on an entity.
 */
using UnityEngine;
using Entitas;

[Core]
public class TurnStartComponent : IComponent {
}
