/*
 * Loads the gradient and color set data from JSON text assets in Resources on Awake, then
 * registers itself on the DataManager singleton. The save methods serialize the same objects back
 * to JSON files under Application.dataPath.
 */
using UnityEngine;

public class ColorDataManager : MonoBehaviour
{
    public GradientColors gradientColors;
    public ColorSets colorsets;
    string colorDataProjectFilePath = "/Resources/gradientcolors.json";
    string colorsetsDataProjectFilePath = "/Resources/colorsets.json";

    void Awake()
    {
        Color_LoadJsonData();
        ColorSets_LoadJsonData();
        // DataManager.instance must already be set; DataManager assigns it before AddComponent,
        // which runs this Awake at once.
        DataManager.instance.colorDataManager = this;
    }

    protected void Color_SaveJsonData() {
        string jsonData = JsonUtility.ToJson(gradientColors);

        string filePath = Application.dataPath + colorDataProjectFilePath;

        System.IO.File.WriteAllText(filePath, jsonData);
    }
    void Color_LoadJsonData()
    {
        // Resources.Load takes the asset name without folder or extension, so this matches the
        // file the save path writes.
        string jsonData = Resources.Load<TextAsset>("gradientcolors").text;

        gradientColors = JsonUtility.FromJson<GradientColors>(jsonData);
    }

    protected void ColorSets_SaveJsonData()
    {
        string jsonData = JsonUtility.ToJson(colorsets);

        string filePath = Application.dataPath + colorsetsDataProjectFilePath;

        System.IO.File.WriteAllText(filePath, jsonData);
    }
    void ColorSets_LoadJsonData()
    {
        string jsonData = Resources.Load<TextAsset>("colorsets").text;

        colorsets = JsonUtility.FromJson<ColorSets>(jsonData);
    }
}
