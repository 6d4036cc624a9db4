/*
 * Listeners-context component holding one IWaitListener; unlike TurnTimeListenerComponent, it is
 * not unique.
 */
using UnityEngine;
using Entitas;

[Listeners]
public class WaitStartListenerComponent : IComponent {
    public IWaitListener listener;
}
