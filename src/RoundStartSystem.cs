/*
 * Starts a new round when RoundStart is flagged. It revives every tank, clears the RoundEnd and
 * RoundStart markers, resets Round with fixed values, and flags the next turn as the first.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public class RoundStartSystem : IReactiveSystem, ISetPool, IReactiveExecuteSystem
{
	Group tanks;

	public void SetPool(Pool pool){
		tanks = pool.GetGroup(Entitas.Matcher.AllOf(CoreMatcher.Tank));
	}

	public TriggerOnEvent trigger => CoreMatcher.RoundStart.OnEntityAdded();

	public void Execute (List<Entity> entities){
		ReviveTanks();
		
        Pools.core.roundEntity.RemoveRoundEnd();
		Pools.core.roundEntity.IsRoundStart(false);
		Pools.core.roundEntity.ReplaceRound(10,0,false).IsFirstTurn(true);
	}

	void ReviveTanks(){
		foreach(Entity e in tanks.GetEntities()){
			e.IsDestruction(false);
			e.ReplaceHealth(1,false);
		}
	}		

}
