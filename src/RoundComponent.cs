/*
 * Core component, unique per context, holding two ints and a finished flag.
 */
using UnityEngine;
using Entitas;

[Core]
[SingleEntity]
public class RoundComponent : IComponent {
    public int turns;
    public int current;
    public bool finished;
}
