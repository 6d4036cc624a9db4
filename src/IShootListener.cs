/*
 * Callback contract taking an entity, an origin, a direction vector and a float power.
 */
using Entitas;
using UnityEngine;

public interface IShootListener {
    void OnShoot(Entity e, Vector3 origin, Vector3 dir, float power);
}
