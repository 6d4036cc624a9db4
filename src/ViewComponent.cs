/*
 * Core component that links an entity to a Unity GameObject.
 */
using UnityEngine;
using Entitas;

[Core]
public class ViewComponent : IComponent {
	public GameObject gameObject;
}
