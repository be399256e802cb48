using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The colour themes, loaded from Resources/gradientcolors.json. name picks the piece sprites
/// (Resources/Colors/1name to 4name).
/// </summary>
[System.Serializable]
public class GradientColors
{
    public List<GradientColor> colors;
}

[System.Serializable]
public class GradientColor
{
    public string name;
    public Color startColor;
    public Color endColor;
    public Color backgroundColor;
}
