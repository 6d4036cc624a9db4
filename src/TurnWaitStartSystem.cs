/*
 * Runs the pause between TurnStart and TurnReady. TurnStartSystem calls WaitStart, and Execute
 * then counts frame time. At half of waitTime (1.5 s) it shows the tank's name and the indicator
 * above it and plays the turn sound. At one and a half times waitTime (4.5 s) it clears TurnStart,
 * sets TurnReady and hides the indicator.
 */
using Entitas;
using Tanq.Utils;
using UnityEngine;
using UnityEngine.UI;

public class TurnWaitStartSystem : IInitializeSystem, IExecuteSystem, IWaitListener {

	private float waitTime = 3f;
	private float currentTime;
	private bool isWaiting;
    private bool shownText;
	private Entity currentEntity;
    private GameSfxController sfxController;

	public void Initialize() {
		Pools.listeners.CreateEntity().AddWaitStartListener(this);
        sfxController = GameObject.FindWithTag("SfxPlayer").GetComponent<GameSfxController>();
    }

	public void Execute() {
		// isWaiting is checked first, so the null entity before the first WaitStart is never read.
		if (isWaiting && currentEntity.isEnabled) {
			currentTime += Time.deltaTime;
			// shownText makes the name, indicator and sound happen once per wait.
			if (!shownText && currentTime >= waitTime / 2) {
                shownText = true;
				ShowTurnText(currentEntity);
				ShowTurnIndicator();
                sfxController.PlayTurn();
			}
			if (currentTime >= waitTime * 1.5) {
				isWaiting = false;
				currentEntity.IsTurnStart(false);
				currentEntity.IsTurnReady(true);
				HideTurnIndicator();
			}
		}
	}

	public void WaitStart(Entity e) {
		isWaiting = true;
		shownText = false;
		currentTime = 0;
		currentEntity = e;
    }

	private void ShowTurnText(Entity e) {
        var turnName = Pools.ui.currentTurn;
        var turnGO = turnName.gameObject;
        var turnText = turnGO.GetComponentInChildren<Text>();
        turnGO.SetActive(true);
        turnName.name = e.name.value;
        // The localized "game_current_turn" text serves as a format string with the tank's name
        // inserted.
        turnText.text = string.Format(LocalizationController.Instance.GetLocalizedValue("game_current_turn"), e.name.value);
		turnText.color = e.tankColor.color.ColorValue;

        AnimateTurnText(turnGO);
    }

	private void AnimateTurnText(GameObject go) {
		// The name pops in from zero scale with a bounce from 150 below, then after a 1 s delay
		// slides back to its original height.
		go.transform.localScale = Vector3.zero;
		var rt = go.GetComponent<RectTransform>();
		var initialYPosition = rt.anchoredPosition;
		rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, -150.0f);

		LeanTween.scale(go, Vector3.one, 0.5f).setEase(LeanTweenType.easeOutBounce);
		LeanTween.moveY(rt, initialYPosition.y, 0.5f).setEase(LeanTweenType.easeOutBack).setDelay(1.0f);
	}

	private void ShowTurnIndicator() {
        var indicator = Pools.ui.turnIndicator.gameObject;
		indicator.SetActive(true);
		// Uses the stored Position, which TurnsSystem refreshes from the view at each turn end.
		indicator.transform.position = currentEntity.position.position + Vector3.up * 1.5f;
        Pools.ui.currentTurn.gameObject.GetComponent<Image>().enabled = true;
    }

    private void HideTurnIndicator() {
        var indicator = Pools.ui.turnIndicator.gameObject;
        indicator.SetActive(false);
    }
}
