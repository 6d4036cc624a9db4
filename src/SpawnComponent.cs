/*
 * Info-context component storing a position vector and a busy flag.
 */
using UnityEngine;
using Entitas;

[Info]
public class SpawnComponent : IComponent {
    public Vector3 position;
    public bool busy;
}
