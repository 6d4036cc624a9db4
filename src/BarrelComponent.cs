/*
 * Core-pool component with a rotation, a resource name, a position and an animator.
 */
using UnityEngine;
using Entitas;

[Core]
public class BarrelComponent : IComponent {
    public Quaternion rotation;
    public string resource;
    public Vector3 position;
    public Animator anim;
}
