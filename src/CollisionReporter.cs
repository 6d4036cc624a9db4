using UnityEngine;

/// <summary>
/// Sits on weapon prefabs: each contact becomes a short-lived Collision entity for
/// WeaponsEventsSystem; RemoveEntitiesSystem removes it when its cooldown ends.
/// </summary>
public class CollisionReporter : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D collision)
    {
        Pools.core.CreateEntity().AddCollision(gameObject, collision).AddCooldown(1);
    }
}
