// Stands for the Entitas code generator's output for the Ui pool (written by hand in its shape, not Entitas' code).

using Entitas;
using UnityEngine;
using UnityEngine.UI;
using Ids = UiComponentIds;

public class UiAttribute : PoolAttribute { public UiAttribute() : base("Ui") { } }
/// <summary>
/// Component indexes for the Ui pool, numbered 0 to 12 in order. They overlap the Listeners ids, so
/// the Entity members in this file must only be used on Ui entities; otherwise hasAimer on a
/// Listeners entity would read its TurnTimeListener slot.
/// </summary>
public static class UiComponentIds
{
    public const int Aimer = 0;
    public const int CurrentTurn = 1;
    public const int HideInventory = 2;
    public const int InventoryUI = 3;
    public const int ShootPower = 4;
    public const int ShotPowerDisplay = 5;
    public const int ShowInventory = 6;
    public const int TurnIndicator = 7;
    public const int TurnTime = 8;
    public const int UIHidePanel = 9;
    public const int UIPanel = 10;
    public const int UIShop = 11;
    public const int UIShowPanel = 12;
    /// <summary>
    /// One more than the highest id (UIShowPanel is 12, so this is 13). A new component needs the
    /// next free id, and this count must be raised with it.
    /// </summary>
    public const int TotalComponents = 13;
}
public partial class UiMatcher
{
    /// <summary>
    /// Each matcher is created once and selects entities that hold its single index. The Pool
    /// members at the end of the file group entities by six of these matchers.
    /// </summary>
    public static IMatcher Aimer { get; } = Matcher.AllOf(Ids.Aimer);
    public static IMatcher CurrentTurn { get; } = Matcher.AllOf(Ids.CurrentTurn);
    public static IMatcher HideInventory { get; } = Matcher.AllOf(Ids.HideInventory);
    public static IMatcher InventoryUI { get; } = Matcher.AllOf(Ids.InventoryUI);
    public static IMatcher ShootPower { get; } = Matcher.AllOf(Ids.ShootPower);
    public static IMatcher ShotPowerDisplay { get; } = Matcher.AllOf(Ids.ShotPowerDisplay);
    public static IMatcher ShowInventory { get; } = Matcher.AllOf(Ids.ShowInventory);
    public static IMatcher TurnIndicator { get; } = Matcher.AllOf(Ids.TurnIndicator);
    public static IMatcher TurnTime { get; } = Matcher.AllOf(Ids.TurnTime);
    public static IMatcher UIHidePanel { get; } = Matcher.AllOf(Ids.UIHidePanel);
    public static IMatcher UIPanel { get; } = Matcher.AllOf(Ids.UIPanel);
    public static IMatcher UIShop { get; } = Matcher.AllOf(Ids.UIShop);
    public static IMatcher UIShowPanel { get; } = Matcher.AllOf(Ids.UIShowPanel);
}
namespace Entitas
{
    public partial class Entity
    {
        /// <summary>
        /// Reads cast the stored component to the type named here. The type that Add/Replace builds
        /// for an id must stay the same as the type read back for that id.
        /// </summary>
        public AimerComponent aimer => (AimerComponent)GetComponent(Ids.Aimer); public bool hasAimer => HasComponent(Ids.Aimer);
        /// <summary>
        /// Add and Replace always wrap their arguments in a new component object rather than
        /// changing the one already on the entity.
        /// </summary>
        public Entity AddAimer(GameObject gameObject) => AddComponent(Ids.Aimer, new AimerComponent { gameObject = gameObject });
        public Entity ReplaceAimer(GameObject gameObject) => ReplaceComponent(Ids.Aimer, new AimerComponent { gameObject = gameObject });
        public Entity RemoveAimer() => RemoveComponent(Ids.Aimer);
        public CurrentTurnComponent currentTurn => (CurrentTurnComponent)GetComponent(Ids.CurrentTurn); public bool hasCurrentTurn => HasComponent(Ids.CurrentTurn);
        /// <summary>
        /// Both fields are written together. To change only one, pass the current value of the
        /// other, taken from currentTurn.
        /// </summary>
        public Entity AddCurrentTurn(string name, GameObject gameObject) => AddComponent(Ids.CurrentTurn, new CurrentTurnComponent { name = name, gameObject = gameObject });
        public Entity ReplaceCurrentTurn(string name, GameObject gameObject) => ReplaceComponent(Ids.CurrentTurn, new CurrentTurnComponent { name = name, gameObject = gameObject });
        public Entity RemoveCurrentTurn() => RemoveComponent(Ids.CurrentTurn);
        public HideInventoryComponent hideInventory => (HideInventoryComponent)GetComponent(Ids.HideInventory); public bool hasHideInventory => HasComponent(Ids.HideInventory);
        public Entity AddHideInventory(string PlayerId) => AddComponent(Ids.HideInventory, new HideInventoryComponent { PlayerId = PlayerId });
        public Entity ReplaceHideInventory(string PlayerId) => ReplaceComponent(Ids.HideInventory, new HideInventoryComponent { PlayerId = PlayerId });
        public Entity RemoveHideInventory() => RemoveComponent(Ids.HideInventory);
        public InventoryUIComponent inventoryUI => (InventoryUIComponent)GetComponent(Ids.InventoryUI); public bool hasInventoryUI => HasComponent(Ids.InventoryUI);
        /// <summary>
        /// All five fields are set at once. Toggling showing alone means calling ReplaceInventoryUI
        /// with the other four values copied from inventoryUI.
        /// </summary>
        public Entity AddInventoryUI(string PlayerId, bool showing, GameObject gameObject, GameObject container, GameObject button) => AddComponent(Ids.InventoryUI, new InventoryUIComponent { PlayerId = PlayerId, showing = showing, gameObject = gameObject, container = container, button = button });
        public Entity ReplaceInventoryUI(string PlayerId, bool showing, GameObject gameObject, GameObject container, GameObject button) => ReplaceComponent(Ids.InventoryUI, new InventoryUIComponent { PlayerId = PlayerId, showing = showing, gameObject = gameObject, container = container, button = button });
        public Entity RemoveInventoryUI() => RemoveComponent(Ids.InventoryUI);
        public ShootPowerComponent shootPower => (ShootPowerComponent)GetComponent(Ids.ShootPower); public bool hasShootPower => HasComponent(Ids.ShootPower);
        /// <summary>
        /// power is stored exactly as given; no range is enforced here.
        /// </summary>
        public Entity AddShootPower(float power) => AddComponent(Ids.ShootPower, new ShootPowerComponent { power = power });
        public Entity ReplaceShootPower(float power) => ReplaceComponent(Ids.ShootPower, new ShootPowerComponent { power = power });
        public Entity RemoveShootPower() => RemoveComponent(Ids.ShootPower);
        public ShotPowerDisplayComponent shotPowerDisplay => (ShotPowerDisplayComponent)GetComponent(Ids.ShotPowerDisplay); public bool hasShotPowerDisplay => HasComponent(Ids.ShotPowerDisplay);
        public Entity AddShotPowerDisplay(GameObject gameObject) => AddComponent(Ids.ShotPowerDisplay, new ShotPowerDisplayComponent { gameObject = gameObject });
        public Entity ReplaceShotPowerDisplay(GameObject gameObject) => ReplaceComponent(Ids.ShotPowerDisplay, new ShotPowerDisplayComponent { gameObject = gameObject });
        public Entity RemoveShotPowerDisplay() => RemoveComponent(Ids.ShotPowerDisplay);
        public ShowInventoryComponent showInventory => (ShowInventoryComponent)GetComponent(Ids.ShowInventory); public bool hasShowInventory => HasComponent(Ids.ShowInventory);
        public Entity AddShowInventory(string PlayerId) => AddComponent(Ids.ShowInventory, new ShowInventoryComponent { PlayerId = PlayerId });
        public Entity ReplaceShowInventory(string PlayerId) => ReplaceComponent(Ids.ShowInventory, new ShowInventoryComponent { PlayerId = PlayerId });
        public Entity RemoveShowInventory() => RemoveComponent(Ids.ShowInventory);
        public TurnIndicatorComponent turnIndicator => (TurnIndicatorComponent)GetComponent(Ids.TurnIndicator); public bool hasTurnIndicator => HasComponent(Ids.TurnIndicator);
        public Entity AddTurnIndicator(GameObject gameObject) => AddComponent(Ids.TurnIndicator, new TurnIndicatorComponent { gameObject = gameObject });
        public Entity ReplaceTurnIndicator(GameObject gameObject) => ReplaceComponent(Ids.TurnIndicator, new TurnIndicatorComponent { gameObject = gameObject });
        public Entity RemoveTurnIndicator() => RemoveComponent(Ids.TurnIndicator);
        public TurnTimeComponent turnTime => (TurnTimeComponent)GetComponent(Ids.TurnTime); public bool hasTurnTime => HasComponent(Ids.TurnTime);
        /// <summary>
        /// Stores references to existing Unity objects (a RectTransform and a UI Text), not copies
        /// of their values, so changes made through them affect the live UI.
        /// </summary>
        public Entity AddTurnTime(RectTransform rect, Text timeText) => AddComponent(Ids.TurnTime, new TurnTimeComponent { rect = rect, timeText = timeText });
        public Entity ReplaceTurnTime(RectTransform rect, Text timeText) => ReplaceComponent(Ids.TurnTime, new TurnTimeComponent { rect = rect, timeText = timeText });
        public Entity RemoveTurnTime() => RemoveComponent(Ids.TurnTime);
        public UIHidePanelComponent uIHidePanel => (UIHidePanelComponent)GetComponent(Ids.UIHidePanel); public bool hasUIHidePanel => HasComponent(Ids.UIHidePanel);
        public Entity AddUIHidePanel(PanelType type) => AddComponent(Ids.UIHidePanel, new UIHidePanelComponent { type = type });
        public Entity ReplaceUIHidePanel(PanelType type) => ReplaceComponent(Ids.UIHidePanel, new UIHidePanelComponent { type = type });
        public Entity RemoveUIHidePanel() => RemoveComponent(Ids.UIHidePanel);
        /// <summary>
        /// The component type is UIPanel itself, without the Component suffix the others use, and
        /// the getter casts to it in the same way.
        /// </summary>
        public UIPanel uIPanel => (UIPanel)GetComponent(Ids.UIPanel); public bool hasUIPanel => HasComponent(Ids.UIPanel);
        /// <summary>
        /// visible, gameObject and type are always written as a set. The PanelType here is the same
        /// enum that UIShowPanel and UIHidePanel carry.
        /// </summary>
        public Entity AddUIPanel(bool visible, GameObject gameObject, PanelType type) => AddComponent(Ids.UIPanel, new UIPanel { visible = visible, gameObject = gameObject, type = type });
        public Entity ReplaceUIPanel(bool visible, GameObject gameObject, PanelType type) => ReplaceComponent(Ids.UIPanel, new UIPanel { visible = visible, gameObject = gameObject, type = type });
        public Entity RemoveUIPanel() => RemoveComponent(Ids.UIPanel);
        /// <summary>
        /// One static instance is added to every entity that sets isUIShop. The flag therefore
        /// carries no per-entity data, and its component is never built again.
        /// </summary>
        static readonly UIShopComponent uIShopComponent = new UIShopComponent();
        /// <summary>
        /// The setter does nothing when the value already matches. Setting true twice never adds
        /// the component twice, and setting false on an entity without it never removes anything.
        /// The discard lets the conditional expression stand as a statement.
        /// </summary>
        public bool isUIShop { get => HasComponent(Ids.UIShop); set { if (value != isUIShop) _ = value ? AddComponent(Ids.UIShop, uIShopComponent) : RemoveComponent(Ids.UIShop); } }
        /// <summary>
        /// Sets the flag through isUIShop and returns the same entity so calls can be chained, e.g.
        /// entity.IsUIShop(true).AddUIPanel(...).
        /// </summary>
        public Entity IsUIShop(bool value) { isUIShop = value; return this; }
        public UIShowPanelComponent uIShowPanel => (UIShowPanelComponent)GetComponent(Ids.UIShowPanel); public bool hasUIShowPanel => HasComponent(Ids.UIShowPanel);
        /// <summary>
        /// Show and hide requests are separate components keyed only by PanelType. One entity can
        /// hold both at once, because they use different ids (12 and 9).
        /// </summary>
        public Entity AddUIShowPanel(PanelType type) => AddComponent(Ids.UIShowPanel, new UIShowPanelComponent { type = type });
        public Entity ReplaceUIShowPanel(PanelType type) => ReplaceComponent(Ids.UIShowPanel, new UIShowPanelComponent { type = type });
        public Entity RemoveUIShowPanel() => RemoveComponent(Ids.UIShowPanel);
    }
    public partial class Pool
    {
        /// <summary>
        /// Pool-level accessors exist only for these six components, each treated as a single
        /// entity. Every read runs GetGroup and GetSingleEntity again.
        /// </summary>
        public Entity aimerEntity => GetGroup(UiMatcher.Aimer).GetSingleEntity(); public AimerComponent aimer => aimerEntity.aimer; public bool hasAimer => aimerEntity != null;
        /// <summary>
        /// currentTurn dereferences currentTurnEntity without a check, so test hasCurrentTurn
        /// first. It is true only when the group yields a non-null entity.
        /// </summary>
        public Entity currentTurnEntity => GetGroup(UiMatcher.CurrentTurn).GetSingleEntity(); public CurrentTurnComponent currentTurn => currentTurnEntity.currentTurn; public bool hasCurrentTurn => currentTurnEntity != null;
        public Entity shotPowerDisplayEntity => GetGroup(UiMatcher.ShotPowerDisplay).GetSingleEntity(); public ShotPowerDisplayComponent shotPowerDisplay => shotPowerDisplayEntity.shotPowerDisplay; public bool hasShotPowerDisplay => shotPowerDisplayEntity != null;
        /// <summary>
        /// ShowInventory is read here as a single entity, while HideInventory has no pool accessor
        /// and must be found through its matcher.
        /// </summary>
        public Entity showInventoryEntity => GetGroup(UiMatcher.ShowInventory).GetSingleEntity(); public ShowInventoryComponent showInventory => showInventoryEntity.showInventory; public bool hasShowInventory => showInventoryEntity != null;
        public Entity turnIndicatorEntity => GetGroup(UiMatcher.TurnIndicator).GetSingleEntity(); public TurnIndicatorComponent turnIndicator => turnIndicatorEntity.turnIndicator; public bool hasTurnIndicator => turnIndicatorEntity != null;
        /// <summary>
        /// Reading hasTurnTime and then turnTime performs two separate group lookups. Hold
        /// turnTimeEntity in a local variable to reuse one result.
        /// </summary>
        public Entity turnTimeEntity => GetGroup(UiMatcher.TurnTime).GetSingleEntity(); public TurnTimeComponent turnTime => turnTimeEntity.turnTime; public bool hasTurnTime => turnTimeEntity != null;
    }
}
