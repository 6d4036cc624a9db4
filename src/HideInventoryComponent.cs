/*
 * Ui-context component carrying one player id string on its entity.
 */
using UnityEngine;
using Entitas;

[Ui]
public class HideInventoryComponent : IComponent {
    public string PlayerId;
}
