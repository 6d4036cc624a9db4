/*
 * Ui component pairing a player id and a flag with three GameObject references.
 */
using UnityEngine;
using Entitas;

[Ui]
public class InventoryUIComponent : IComponent {
    public string PlayerId;
    public bool showing;
    public GameObject gameObject;
    public GameObject container;
    public GameObject button;
}
