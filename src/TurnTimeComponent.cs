/*
 * Ui component, unique per context, holding a RectTransform and a UI Text reference.
 */
using UnityEngine;
using UnityEngine.UI;
using Entitas;

[Ui]
[SingleEntity]
public class TurnTimeComponent : IComponent {
    public RectTransform rect;
    public Text timeText;
}
