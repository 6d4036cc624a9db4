/*
 * Ui marker component with no fields; only its presence on an entity matters.
 */
using UnityEngine;
using Entitas;

[Ui]
public class UIShopComponent : IComponent {
}
