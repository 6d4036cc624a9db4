/*
 * Core-pool component that keeps one GameObject reference.
 */
using UnityEngine;
using Entitas;

[Core]
public class BarrelViewComponent : IComponent {
    public GameObject gameObject;
}
