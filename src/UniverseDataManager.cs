/*
 * Keeps the list of universe names for the game. On Awake it registers with DataManager.instance
 * and copies StaticInfos.universenames, in order, into a fresh UniverseNames. It can also write
 * that list to JSON under the project's data path and read it back.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public partial class UniverseNames
{
    public UniverseNames()
    {
        universenames = new List<string>();
    }
}

public class UniverseDataManager : MonoBehaviour
{

    public UniverseNames universenames;

    // Location At the project
    private string universeDataProjectFilePath = "/Resources/universenames.json";

    private void Awake()
    {
        // DataManager.instance must already be set when this Awake runs.
        DataManager.instance.universeDataManager = this;

        universenames = new UniverseNames();

        foreach (string universename in StaticInfos.universenames)
        {
            universenames.universenames.Add(universename);
        }

    }

    private void CreateUniverse()
    {
        universenames.universenames.Add("asdgasg");
        universenames.universenames.Add("twet");
        universenames.universenames.Add("r");
        universenames.universenames.Add("twet");


        SaveJsonData();
    }

    protected void SaveJsonData()
    {

        string jsonString = JsonUtility.ToJson(universenames);
        string filepath = Application.dataPath + universeDataProjectFilePath;
        // Overwrites the file on each call; LoadJsonData falls back to an empty list when the file
        // does not exist.
        File.WriteAllText(filepath, jsonString);

    }

    private void LoadJsonData()
    {

        string filepath = Application.dataPath + universeDataProjectFilePath;

        if (File.Exists(filepath))
        {
            string jsonString = File.ReadAllText(filepath);
            universenames = JsonUtility.FromJson<UniverseNames>(jsonString);

        }
        else
        {
            universenames = new UniverseNames();
        }

    }

}
