/*
 * Core component that carries one damage amount as a float.
 */
using UnityEngine;
using Entitas;

[Core]
public class HitComponent : IComponent {
	public float damage;
}
