using System.Collections.Generic;

/// <summary>
/// Colour ids (1-based into GradientColors.colors) per 15 levels, one id per 3 levels; loaded from
/// Resources/colorsets.json.
/// </summary>
[System.Serializable]
public class ColorSets
{
    public List<ColorSet> colorsets;
}

[System.Serializable]
public class ColorSet
{
    public List<int> colorIds;
}
