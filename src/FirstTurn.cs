/*
 * Data-less flag; when the entity ending its turn has it, the player goes next.
 */
using Entitas;

[Core]
public class FirstTurn : IComponent {
}
