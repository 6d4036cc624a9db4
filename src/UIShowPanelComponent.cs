/*
 * Ui component carrying one PanelType value, with the same shape as UIHidePanelComponent.
 */
using UnityEngine;
using Entitas;

[Ui]
public class UIShowPanelComponent : IComponent {
    public PanelType type;
}
