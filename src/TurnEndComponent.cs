/*
 * Core component with no fields; only its presence on an entity matters.
 */
using UnityEngine;
using Entitas;

[Core]
public class TurnEndComponent : IComponent {
}
