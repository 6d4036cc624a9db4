/*
 * Core-pool data for aiming: drag endpoints, drag threshold, rotation speed and an animator.
 */
using UnityEngine;
using Entitas;

[Core]
public class AimComponent : IComponent {
    public bool canAim;
    public bool aiming;
    public Vector3 from;
    public Vector3 to;
    public float minDrag;
    public float rotationSpeed;
    public Animator anim;
}
