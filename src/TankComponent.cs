/*
 * Core component that groups a tank's string id, body type and color with its TankConfig.
 */
using UnityEngine;
using Entitas;

[Core]
public class TankComponent : IComponent {
	public string id;
	public string bodyType;
	public string color;
	public TankConfig config;
}
