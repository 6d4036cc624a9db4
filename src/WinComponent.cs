/*
 * Core component storing a single integer count on its entity.
 */
using UnityEngine;
using Entitas;

[Core]
public class WinComponent : IComponent {
    public int count;
}
