/*
 * Opens a tank's turn once TurnReady is added. Aiming is enabled, the turn timer text fades in,
 * and a human tank's inventory is shown. Every turn-time listener is then told the turn has
 * started, which is what starts TurnTimeSystem's countdown.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using Entitas;
using System.Collections.Generic;
using Tanq.Utils;
using UnityEngine;

public class TurnReadySystem : IReactiveSystem, ISetPool {

	private Group timeListeners;
	
	public TriggerOnEvent trigger {
		get {
			return CoreMatcher.TurnReady.OnEntityAdded();
		}
	}

	public void SetPool(Pool pool) {
        timeListeners = Pools.listeners.GetGroup(ListenersMatcher.TurnTimeListener);
	}

	public void Execute(List<Entity> entities) {
		// Only the first collected entity is handled.
		var e = entities[0];
        e.aim.canAim = true;
        ShowTurnTime();
        EnableIndicator(e);
        if (!e.isAI) {
            EnableInventory(e.player.playerId);
        }
		foreach (var listener in timeListeners.GetEntities()) {
			listener.turnTimeListener.listener.OnStartTime(e);
		}
    }

    private void ShowTurnTime() {
        LeanTween.alphaText(Pools.ui.turnTime.rect, 1.0f, 0.3f);
    }

    private void EnableIndicator(Entity e) {
    }

    private void EnableInventory(string id) {
        // Creates the ShowInventory entity once and afterwards only replaces its id.
        if (!Pools.ui.hasShowInventory) {
            Pools.ui.CreateEntity().AddShowInventory(id);
        } else {
            Pools.ui.showInventoryEntity.ReplaceShowInventory(id);
        }
    }
}
