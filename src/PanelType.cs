/// <summary>
/// Panels registered by CreateGUISystem and looked up by ShowPanelSystem and HidePanelSystem.
/// </summary>
public enum PanelType {
    ROUND_END,
    PAUSE,
    SHOP
}
