/*
 * Ui-pool component, marked SingleEntity, with a name and a GameObject.
 */
using UnityEngine;
using Entitas;

[Ui]
[SingleEntity]
public class CurrentTurnComponent : IComponent {
    public string name;
    public GameObject gameObject;
}
