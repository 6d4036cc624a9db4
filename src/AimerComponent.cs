/*
 * Ui-pool component, marked SingleEntity, that keeps one GameObject.
 */
using UnityEngine;
using Entitas;

[Ui]
[SingleEntity]
public class AimerComponent : IComponent {
    public GameObject gameObject;
}
