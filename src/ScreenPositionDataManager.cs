/*
 * Loads screen positions from the screenpositions JSON asset in Resources on Awake and registers
 * on DataManager.instance, which must already be set. SaveJsonData writes them back as JSON under
 * Application.dataPath.
 */
using UnityEngine;

public class ScreenPositionDataManager : MonoBehaviour
{
    public ScreenPositions screenPositions;
    string screenpositionsProjectFilePath = "/Resources/screenpositions.json";

    void Awake()
    {
        LoadJsonData();
        DataManager.instance.screenPositionDataManager = this;
    }

    protected void SaveJsonData()
    {
        string jsonData = JsonUtility.ToJson(screenPositions);

        string filePath = Application.dataPath + screenpositionsProjectFilePath;

        System.IO.File.WriteAllText(filePath, jsonData);
    }
    void LoadJsonData()
    {
        string jsonData = Resources.Load<TextAsset>("screenpositions").text;

        screenPositions = JsonUtility.FromJson<ScreenPositions>(jsonData);
    }
}
