/*
 * Ui component storing a single float power value on its entity.
 */
using UnityEngine;
using Entitas;

[Ui]
public class ShootPowerComponent : IComponent {
    public float power;
}
