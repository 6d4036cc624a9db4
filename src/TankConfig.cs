using System;

/// <summary>
/// A tank's setup: body and barrel numbers as strings, colour, name and whether a bot drives it.
/// </summary>
[Serializable]
public class TankConfig {
    public string body;
    public string barrel;
    public TankColor Color;
    public bool IsBot;
    public string Name;
}
