/*
 * Runs each turn's countdown. TurnReadySystem calls OnStartTime, then Execute adds frame time
 * while the game is not paused and shows the rounded-up seconds left. When time runs out, aiming
 * is switched off and TurnEnd is set; a turn that ends early simply stops the countdown.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using Entitas;
using Tanq.Utils;
using UnityEngine;

public class TurnTimeSystem : IInitializeSystem, IExecuteSystem, ITimeListener {
    private bool onGoingTurn = false;
    private float totalTime = Constants.TURN_TIME_DURATON;
    private float elapsedTime = 0.0f;
    private Entity currentEntity;

    public void Initialize() {
        Pools.listeners.CreateEntity().AddTurnTimeListener(this);
    }

    public void Execute() {
        if (onGoingTurn && currentEntity != null) {
            if (Time.timeScale <= .0f) {
                return;
            }

            if (currentEntity.isTurnEnd) {
                onGoingTurn = false;
                currentEntity = null;
                return;
            }

            elapsedTime += Time.deltaTime;
            // Rounding up means 4.2 seconds left is shown as 5.
            Pools.ui.turnTime.timeText.text = Mathf.Ceil(totalTime - elapsedTime).ToString();
            if (elapsedTime >= totalTime) {
                onGoingTurn = false;
                currentEntity.aim.canAim = false;
                currentEntity.aim.anim.SetBool("AIMING", false);
                currentEntity.IsTurnEnd(true);
            }
        }
    }

    public void OnStartTime(Entity e) {
        onGoingTurn = true;
        elapsedTime = 0.0f;
        currentEntity = e;
    }

    public void OnStopTime() {
        onGoingTurn = false;
    }
}
