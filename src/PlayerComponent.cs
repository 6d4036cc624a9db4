/*
 * Core component that stores one string player identifier for an entity.
 */
using UnityEngine;
using Entitas;

[Core]
public class PlayerComponent : IComponent {
	public string playerId;
}
