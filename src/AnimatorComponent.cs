/*
 * Entitas Core component that holds a reference to a Unity Animator.
 */
using UnityEngine;
using Entitas;

[Core]
public class AnimatorComponent : IComponent {
	public Animator anim;
}
