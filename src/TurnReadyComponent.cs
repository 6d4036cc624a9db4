/*
 * Core marker component with no fields; its presence alone carries meaning.
 */
using UnityEngine;
using Entitas;

[Core]
public class TurnReadyComponent : IComponent {
}
