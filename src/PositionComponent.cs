/*
 * Core component that holds a single Vector3 position for an entity.
 */
using UnityEngine;
using Entitas;

[Core]
public class PositionComponent : IComponent {
	public Vector3 position;
}
