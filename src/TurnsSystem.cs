/*
 * Ends a turn and picks the next one. Initialize shuffles the entities with a Turn component once
 * into a fixed rotation. Each added TurnEnd hides the turn HUD, copies tank scene positions into
 * their Position components and clears the tank's turn flags. It then ends the round with one
 * winner or none, or sets TurnStart on the next living tank, restarting the cycle through
 * TurnStartSystem, TurnWaitStartSystem and TurnReadySystem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Tanq.Utils;
using UnityEngine;
using Random = System.Random;

public class TurnsSystem : ISetPool, IInitializeSystem, IReactiveSystem {
    private Group group;
    private Group tanksAlive;
    private Pool _pool;
    private List<Entity> turns;
    public float turnDuration = 5.0f;
    private float timeBetweenTurns = 5.0f;
    private bool turnEnded;
    private bool roundEnded;
    private float currentTurnTime;
    private float currentTimeBetween;

    public TriggerOnEvent trigger {
        get { return CoreMatcher.TurnEnd.OnEntityAdded(); }
    }

    public void SetPool(Pool pool) {
        group = pool.GetGroup(Matcher.AllOf(CoreMatcher.Turn));
        // Tanks with a Destruction component do not count as alive for the winner check.
        tanksAlive = pool.GetGroup(Matcher.AllOf(CoreMatcher.Tank).NoneOf(CoreMatcher.Destruction));
        _pool = pool;
    }

    public void Initialize() {
        // The order is fixed here for the whole game, and GetNextTurn walks this list.
        turns = GetOrderedEntities();
    }

    public List<Entity> GetOrderedEntities() {
        var rng = new Random();
        return group.GetEntities().OrderBy(x => rng.Next()).ToList();
    }

    private Entity GetPlayerEntity() {
        // The shuffle does not matter here; the first entity named "Player" is returned, or null
        // if there is none.
        foreach (var e in GetOrderedEntities()) {
            if (e.name.value == "Player") {
                return e;
            }
        }

        return null;
    }

    public void Execute(List<Entity> entities) {
        foreach (var endTurnEntity in entities) {
            HideTurnText();
            HideAimer();
            HideShotPower();
            HideTrajectory();
            UpdateTanksPositions();
            if (!endTurnEntity.isAI) {
                HideInventory(endTurnEntity.player.playerId);
            }

            // Clearing TurnEnd lets a later TurnEnd on the same tank trigger this system again.
            endTurnEntity.IsTurnEnd(false);
            endTurnEntity.IsTurnReady(false);
            endTurnEntity.IsTurnStart(false);
            endTurnEntity.aim.canAim = false;
            // With exactly one tank alive the round ends and no next turn starts; with none alive it
            // ends with no winner. Otherwise the next living tank starts its turn.
            if (CheckWinner(out var winner)) {
                _pool.roundEntity.AddRoundEnd(winner.tank.id);
            } else if (tanksAlive.count == 0) {
                _pool.roundEntity.AddRoundEnd(null);
            } else {
                StartTurn(GetNextTurn(endTurnEntity));
            }
        }
    }


    private void StartTurn(Entity e) {
        e.IsTurnStart(true);
    }

    private void HideTurnText() {
        LeanTween.alphaText(Pools.ui.currentTurn.gameObject.GetComponent<RectTransform>(), 0.0f, 1.0f);
        Pools.ui.currentTurn.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
        LeanTween.alphaText(Pools.ui.turnTime.rect, 0.0f, 1.0f);
    }

    private void HideAimer() {
        var aimer = Pools.ui.aimerEntity;
        if (aimer != null) {
            aimer.aimer.gameObject.SetActive(false);
        }
    }

    private void HideShotPower() {
        var shotPower = Pools.ui.shotPowerDisplayEntity;
        if (shotPower != null) {
            shotPower.shotPowerDisplay.gameObject.SetActive(false);
            shotPower.ReplaceShootPower(0.0f);
        }
    }

    private void HideInventory(string id) {
        if (Pools.ui.hasShowInventory) {
            Pools.ui.showInventoryEntity.ReplaceHideInventory(id);
        }
    }

    private void HideTrajectory() {
        if (Pools.core.trajectoryEntity != null) {
            Pools.core.trajectoryEntity.trajectory.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Copies each tank's actual game object position into Position so stored values match where
    /// the tank ended up during the turn.
    /// </summary>
    private void UpdateTanksPositions() {
        var group = Pools.core.GetGroup(Matcher.AllOf(CoreMatcher.Tank, CoreMatcher.View, CoreMatcher.Position));
        foreach (var e in group.GetEntities()) {
            e.ReplacePosition(e.view.gameObject.transform.position);
        }
    }

    /// <summary>
    /// After a tank flagged FirstTurn, the player goes next and the flag is cleared; without a
    /// player, the normal rotation applies.
    /// </summary>
    private Entity GetNextTurn(Entity currentTurn) {
        if (currentTurn.isFirstTurn) {
            var player = GetPlayerEntity();
            currentTurn.IsFirstTurn(false);
            if (player != null) {
                return player;
            }
        }

        Entity next = null;
        Entity nextTurnEntity = null;

        // A tank missing from the list gives IndexOf -1, so the search starts at index 0.
        var skip = currentTurn == null ? -1 : turns.IndexOf(currentTurn);
        skip++;
        var lastTankIndex = turns.Count;
        // Steps forward cyclically and skips dead tanks: with [A, B, C] and B ending, C is chosen,
        // or A if C is dead. The loop ends only when it finds a tank not marked dead.
        while (next == null) {
            if (skip >= lastTankIndex) {
                skip = 0;
            }

            nextTurnEntity = turns[skip];
            if (nextTurnEntity.health.isDead) {
                skip++;
            } else {
                next = nextTurnEntity;
            }
        }

        return next;
    }

    /// <summary>
    /// Exactly one tank alive counts as a win and increments that tank's win count here, so every
    /// call made with a single survivor adds a win.
    /// </summary>
    private bool CheckWinner(out Entity winner) {
        var aliveTanks = tanksAlive.GetEntities();
        if (aliveTanks.Length == 1) {
            aliveTanks[0].ReplaceWin(aliveTanks[0].win.count + 1);
            winner = aliveTanks[0];
            return true;
        }

        winner = null;
        return false;
    }
}
