/*
 * Ui component, unique per context, holding one GameObject reference.
 */
using UnityEngine;
using Entitas;

[Ui]
[SingleEntity]
public class TurnIndicatorComponent : IComponent {
    public GameObject gameObject;
}
