/*
 * Core component, unique per context, holding a GameObject, a LineRenderer and a direction vector.
 */
using UnityEngine;
using Entitas;

[Core]
[SingleEntity]
public class TrajectoryComponent : IComponent {
    public GameObject gameObject;
    public LineRenderer lineRenderer;
    public Vector3 direction;
}
