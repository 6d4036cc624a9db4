/*
 * Component for the Ui context that records a panel's visibility, its GameObject and its
 * PanelType.
 */
using UnityEngine;
using Entitas;

[Ui]
public class UIPanel : IComponent {
	public bool visible;
	public GameObject gameObject;
	public PanelType type;
}
