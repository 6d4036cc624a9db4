/*
 * Core component storing one TankColor value on its entity.
 */
using UnityEngine;
using Entitas;

[Core]
public class TankColorComponent : IComponent {
    public TankColor color;
}
