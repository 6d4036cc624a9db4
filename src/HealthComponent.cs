/*
 * Core component that holds a current health value and a dead flag, stored separately rather than
 * derived from the value.
 */
using UnityEngine;
using Entitas;

[Core]
public class HealthComponent : IComponent {
	public float current;
	public bool isDead;
}
