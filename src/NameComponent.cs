/*
 * Core component that links a string name value to a Unity GameObject.
 */
using UnityEngine;
using Entitas;

[Core]
public class NameComponent : IComponent {
	public string value;
	public GameObject gameObject;
}
