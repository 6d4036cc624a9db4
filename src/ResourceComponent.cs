/*
 * Core component storing one name string on its entity.
 */
using UnityEngine;
using Entitas;

[Core]
public class ResourceComponent : IComponent {
    public string name;
}
