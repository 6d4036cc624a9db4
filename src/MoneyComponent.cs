/*
 * Core component storing a single integer amount on its entity.
 */
using UnityEngine;
using Entitas;

[Core]
public class MoneyComponent : IComponent {
    public int amount;
}
