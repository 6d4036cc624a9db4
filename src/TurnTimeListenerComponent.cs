/*
 * Listeners-context component, unique per context, holding one ITimeListener instance.
 */
using UnityEngine;
using Entitas;

[Listeners]
[SingleEntity]
public class TurnTimeListenerComponent : IComponent {
    public ITimeListener listener;
}
