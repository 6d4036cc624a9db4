/*
 * When the round entity gains Round, picks a random Turn entity to end its turn and passes on the
 * first-turn flag. It then queues an inventory UI refresh for each non-AI inventory.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class RoundsSystem : IReactiveSystem, ISetPool
{
    Group turns;
    Pool _pool;
		
    public RoundsSystem ()
    {
    }

    #region IReactiveSystem implementation

    public void Execute (List<Entity> entities)
    {
        foreach(Entity e in entities) {
            // Electing an entity for Turn - Random for now
            Entity[] allTurns = turns.GetEntities();
            // The int overload of Range excludes the upper bound, so three turn entities give
            // index 0, 1 or 2.
            int randomTurn = Random.Range(0, allTurns.Length);
            Entity turnElected = allTurns[randomTurn];
            // The elected entity copies the round's first-turn flag. The flag is then cleared on
            // the round, so only the first election after a round start counts as first.
            turnElected.IsTurnEnd(true).IsFirstTurn(e.isFirstTurn);
            e.IsFirstTurn(false);

            // Updating User inventory
            Entity[] invs = _pool.GetGroup(CoreMatcher.Inventory).GetEntities();
            foreach(Entity inv in invs) {
                // AI inventories get no UI entity.
                if (!inv.isAI) {
                    Pools.ui.CreateEntity().AddInventoryUI(inv.tank.id, false, null, null, null);	
                }
            }			
        }

    }

    public TriggerOnEvent trigger{
        get {
            return CoreMatcher.Round.OnEntityAdded();
        }
    }

    #endregion
    #region ISetPool implementation

    public void SetPool (Pool pool)
    {
        _pool = pool;
        turns = pool.GetGroup(CoreMatcher.Turn);
    }

    #endregion


}
