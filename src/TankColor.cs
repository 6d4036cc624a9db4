using System;
using UnityEngine;

/// <summary>
/// A colour name, used in resource paths, with the colour it shows.
/// </summary>
[Serializable]
public class TankColor {
    public string ColorName;
    public Color ColorValue;
}
