/*
 * Adds each newly added Money component's amount to the same entity's inventory money; entities
 * without an Inventory are ignored.
 */
using System.Collections.Generic;
using Entitas;


public class MoneySystem : IReactiveSystem {
    public MoneySystem() { }

    public TriggerOnEvent trigger { get {return CoreMatcher.Money.OnEntityAdded();} }

    public void Execute(List<Entity> entities) {
        foreach (var e in entities) {
            if (e.hasInventory) {
                e.inventory.money += e.money.amount;
            }
        }
    }
}
