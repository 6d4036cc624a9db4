/*
 * Core component that stores a float speed and a separate isBig flag for an entity.
 */
using UnityEngine;
using Entitas;

[Core]
public class CloudComponent : IComponent {
	public float speed;
	public bool isBig;
}
