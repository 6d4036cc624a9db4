/*
 * Core component that pairs a GameObject with a Unity Collision2D record.
 */
using UnityEngine;
using Entitas;

[Core]
public class CollisionComponent : IComponent {
	public GameObject gameObject;
	public Collision2D collision;
}
