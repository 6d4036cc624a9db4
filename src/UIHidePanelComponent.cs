/*
 * Ui component carrying one PanelType value on its entity.
 */
using UnityEngine;
using Entitas;

[Ui]
public class UIHidePanelComponent : IComponent {
    public PanelType type;
}
