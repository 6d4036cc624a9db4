/*
 * Ui component, unique per context, naming a player by an id string.
 */
using UnityEngine;
using Entitas;

[Ui]
[SingleEntity]
public class ShowInventoryComponent : IComponent {
    public string PlayerId;
}
