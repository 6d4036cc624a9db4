/*
 * Core component that holds one float scale value for an entity.
 */
using UnityEngine;
using Entitas;

[Core]
public class ScaleComponent : IComponent {
	public float scale;
}
