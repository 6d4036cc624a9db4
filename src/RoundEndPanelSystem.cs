/*
 * Fills and animates the round summary panel when a RoundEnd component is added. Initialize loads
 * resources, builds one summary row per tank from the TankView prefab and adds both action button
 * sets; SetPool must have run before it, since rows come from the tank group. On each round end
 * the row whose Id equals the round-end id gets its next star through a chain of tweens, and the
 * last tween's callback sets the title and chooses between the next-round and game-end buttons.
 * The buttons drive the scene's GameController or the ECS pools.
 */
using System;
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using UnityEngine.UI;

public class RoundEndPanelSystem : IReactiveSystem, ISetPool, IInitializeSystem {
    
    private Group _tanks;
    private Entitas.Pool _pool;

    private GameObject parentContainer;
    private GameObject panelTitle;
    
    private GameObject tankViewContainerResource;

    /// <summary>
    /// Rows built by InitializeTankViews, one per tank, in the tank group's order.
    /// </summary>
    private List<TankRoundView> tankUIViews;

    private Sprite star_filled;

    private GameObject starGainedFX;

    private GameObject winnerFx;

    private GameObject nextRoundActions;
    private GameObject gameEndActions;

    private GameSfxController sfxController;
    private UISfxController uiSfxController;

    private GameObject _pauseBtn;
    
    public RoundEndPanelSystem() { }
    
    public TriggerOnEvent trigger { get {return CoreMatcher.RoundEnd.OnEntityAdded();} }

    public void Execute(List<Entity> entities) {

        // Rows are built here instead when the tank group was empty while Initialize ran.
        if (tankUIViews.Count == 0) {
            InitializeTankViews();
        }

        // The round-end id is compared with tank ids to find roundWinner and with row Ids to find
        // the row to update.
        var roundId = _pool.roundEntity.roundEnd.id;
        Entity roundWinner = null;
        var showWinner = false;

        // The pause button is found by tag once and cached; it stays hidden while the panel is up
        // and is shown again by NextRound or Restart.
        if (_pauseBtn == null) {
            _pauseBtn = GameObject.FindWithTag("PauseBtn");
        }
        _pauseBtn.SetActive(false);
        
        foreach (var tank in _tanks.GetEntities()) {
            if (tank.tank.id == roundId) {
                roundWinner = tank;
                break;
            }
        }
        
        foreach (var roundView in tankUIViews) {
            if (roundView.Id == roundId) {
                // starId is the zero-based star index of the winner's latest win: win.count 1
                // gives star 0, and win.count 3 gives starId 2, which is above 1 and marks the
                // winner.
                var starId = roundWinner.win.count - 1;
                if (starId > 1) {
                    showWinner = true;
                }

                if (showWinner) {
                    sfxController.PlayWinner();
                } else {
                    sfxController.PlayEndTurn();
                }

                var targetStar = roundView.Stars.transform.GetChild(starId);
                var originalScale = targetStar.transform.localScale;
                // Three chained tweens: shrink to 0.2 over 0.3 s after a 0.2 s delay, grow to 1.5
                // over 0.3 s, then fill the star, spawn the star effect and punch back to the
                // original scale over 0.2 s.
                LeanTween.scale(targetStar.gameObject, new Vector3(.2f, .2f, .2f), .3f)
                    .setDelay(.2f)
                    .setEase(LeanTweenType.easeOutBounce)
                    .setOnComplete(() => {
                        LeanTween.scale(targetStar.gameObject, new Vector3(1.5f, 1.5f, 1.5f), .3f)
                            .setEase(LeanTweenType.easeInElastic)
                            .setOnComplete(() => {
                                targetStar.GetComponent<Image>().sprite = star_filled;
                                var fx = UnityEngine.Object.Instantiate(starGainedFX);
                                fx.transform.position = targetStar.position;

                                LeanTween.scale(targetStar.gameObject, originalScale, .2f)
                                    .setEase(LeanTweenType.punch) 
                                    .setOnComplete(() => {

                                        // The title and the visible button set are only updated
                                        // once the whole star animation has finished.
                                        if (showWinner) {
                                            var winFX = UnityEngine.Object.Instantiate(winnerFx);
                                            // The winner effect is placed 3 world units above the
                                            // winning tank's image.
                                            winFX.transform.position =
                                                new Vector3(roundView.View.transform.position.x,
                                                    roundView.View.transform.position.y + 3,
                                                    roundView.View.transform.position.z);
                                            
                                            panelTitle.GetComponent<Text>().text = roundWinner.name.value + " " +
                                                                                   LocalizationController.Instance
                                                                                       .GetLocalizedValue(
                                                                                           "game_round_won") + "!";
                                            nextRoundActions.SetActive(false);
                                            gameEndActions.SetActive(true);
                                        } else {
                                            panelTitle.GetComponent<Text>().text = LocalizationController.Instance.GetLocalizedValue("game_round_summary"); 
                                            nextRoundActions.SetActive(true);
                                            gameEndActions.SetActive(false);
                                        }
                                    });
                            });
                    });
            }
        }
    }

    public void Initialize() {
        tankUIViews = new List<TankRoundView>();
        
        tankViewContainerResource = Resources.Load<GameObject>("UI/TankView");
        star_filled = LoadUITexture("UI/", "window_summary_star");
        starGainedFX = Resources.Load<GameObject>("FX/UI/StarGained");
        winnerFx = Resources.Load<GameObject>("FX/UI/Winner");
        
        // Both sound controllers are components on the same SfxPlayer-tagged object.
        sfxController = GameObject.FindWithTag("SfxPlayer").GetComponent<GameSfxController>();
        uiSfxController = GameObject.FindWithTag("SfxPlayer").GetComponent<UISfxController>();
        
        // Order matters: InitializeTankViews sets parentContainer, whose parent
        // InitializeActionButtons then uses for the button sets.
        InitializeTankViews();
        InitializeActionButtons();
    }

    public void SetPool(Pool pool) {
        _tanks = pool.GetGroup(CoreMatcher.Tank);
        _pool = pool;
    }

    void InitializeTankViews() {

        parentContainer = GameObject.FindWithTag("RoundPanel_Content");
        panelTitle = GameObject.FindWithTag("RoundPanel_Title");

        if (parentContainer == null) {
            // Missing panel objects throw at once, so the round panel must be in the scene with
            // both tags set before this runs.
            throw  new Exception("RoundPanel_Content not found");
        }
        
        if (panelTitle == null) {
            throw  new Exception("RoundPanel_Title not found");
        }

        foreach (var tank in _tanks.GetEntities()) {
            // The TankView prefab must have at least four children in this order: image holder,
            // name text, colour swatch and star row.
            var tankViewContainer = UnityEngine.Object.Instantiate(tankViewContainerResource);
            var view = new GameObject();
            var viewImage = view.AddComponent<Image>();
            viewImage.sprite = LoadUITexture("UI/Tanks/", "tank_" + tank.tank.config.body);
            viewImage.rectTransform.sizeDelta = new Vector2(70, 70);
            viewImage.preserveAspect = true;
            // The image is moved 25 units up and later parented without keeping world position, so
            // that offset becomes its position inside the holder.
            view.transform.position = view.transform.position + Vector3.up * 25;
            
            var viewContainer = tankViewContainer.transform.GetChild(0);
            var tankNameField = tankViewContainer.transform.GetChild(1);
            var tankColor = tankViewContainer.transform.GetChild(2);
            var starsField = tankViewContainer.transform.GetChild(3);

            var starsCount = tank.win.count;
            if (starsCount > 0) {
                // Stars for earlier wins are filled without animation; a tank with 2 wins shows
                // stars 0 and 1 filled.
                for (var i = 0; i < starsCount; i++) {
                    starsField.GetChild(i).GetComponent<Image>().sprite = star_filled;
                }
            }
            
            tankNameField.GetComponent<Text>().text = tank.name.value;

            tankColor.GetComponent<Image>().color = tank.tankColor.color.ColorValue;

            view.GetComponent<RectTransform>().SetParent(viewContainer, false);
            tankViewContainer.transform.SetParent(parentContainer.transform, false);

            var tankRoundView = new TankRoundView();
            tankRoundView.Id = tank.tank.id;
            tankRoundView.View = view;
            tankRoundView.Name = tankNameField.GetComponent<Text>();
            tankRoundView.Stars = starsField.gameObject;
            tankUIViews.Add(tankRoundView);
        }
    }

    /// <summary>
    /// "orange" and any unlisted name give 3.
    /// </summary>
    private int GetColorRosourceName(string colorName) {
        switch (colorName) {
            case "red":
                return 4;
            case "blue":
                return 0;
            case "green":
                return 1;
            case "yellow":
                return 2;
            case "purple":
                return 5;
            case "black":
                return 6;
            case "orange":
            default:
                return 3;
        }
    }

    private void InitializeActionButtons() {
        nextRoundActions = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/NextRoundActions"));
        gameEndActions = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("UI/GameEndActions"));
        
        // Both action sets sit beside the content container, under its parent, not inside it.
        nextRoundActions.transform.SetParent(parentContainer.transform.parent, false);
        gameEndActions.transform.SetParent(parentContainer.transform.parent, false);

        // Buttons are wired by their order in the prefab hierarchy: the next-round set has Exit
        // then NextRound, the game-end set Exit, Restart, then ChangeMap.
        var roundEndBtns = nextRoundActions.GetComponentsInChildren<Button>();
        roundEndBtns[0].onClick.AddListener(Exit);
        roundEndBtns[1].onClick.AddListener(NextRound);

        var gameEndBtns = gameEndActions.GetComponentsInChildren<Button>();
        gameEndBtns[0].onClick.AddListener(Exit);
        gameEndBtns[1].onClick.AddListener(Restart);
        gameEndBtns[2].onClick.AddListener(ChangeMap);
        
        // Only the next-round set is visible until a winner is shown.
        gameEndActions.SetActive(false);
    }

    void Exit() {
        uiSfxController.PlayTap();
        GameObject.Find("GameController").GetComponent<GameController>().Exit();
    }

    void NextRound() {
        uiSfxController.PlayTap();
        uiSfxController.PlayPanelMove();
        // The next round is started by flagging the round entity, and the panel is closed through
        // a UIHidePanel request rather than directly.
        Pools.core.roundEntity.IsRoundStart(true);
        Pools.ui.CreateEntity().AddUIHidePanel(PanelType.ROUND_END);


        if (_pauseBtn != null) {
            _pauseBtn.SetActive(true);
        }
    }

    void Restart() {
        uiSfxController.PlayTap();
        uiSfxController.PlayPanelMove();
        GameObject.Find("GameController").GetComponent<GameController>().RestartGame();
        if (_pauseBtn != null) {
            _pauseBtn.SetActive(true);
        }
    }

    void Shop() {
    }

    void ChangeMap() {
        uiSfxController.PlayTap();
        GameObject.Find("GameController").GetComponent<GameController>().ExitToMapSelection();
    }
    
    /// <summary>
    /// Returns the sprite at index from all sprites under the path; an empty or shorter result
    /// throws IndexOutOfRangeException.
    /// </summary>
    private Sprite LoadUITexture(string basePath, string name, int index = 0) {
        var sources = Resources.LoadAll<Sprite>(basePath + name);
        return sources[index];
    }
}
