/*
 * Keeps player data in a static string dictionary that is saved, encrypted, into one PlayerPrefs
 * entry named by the encrypted encryptionKey. Awake loads it, after optionally wiping all
 * PlayerPrefs, so the static methods work only once an instance has woken. Every setter stores the
 * value as text and then re-encrypts and saves the whole dictionary at once. Getters log and
 * return 0 or an empty string for missing keys.
 */
using System.Collections.Generic;
using UnityEngine;

public class SaveSystem : MonoBehaviour {
    public static SaveSystem instance = null;

    static Dictionary<string, string> userData;
    public bool deleteSaveOnAwake = false;
    static int securityLevel = 5;
    static string encryptionKey = "default";

    void Awake() {
        if (deleteSaveOnAwake) { DeleteAll(); }
        LocalLoad();
        instance = this;
    }

    /// Data Management Methods
    public static void DeleteAll() { PlayerPrefs.DeleteAll(); userData = new Dictionary<string, string>(); }
    public static bool HasKey(string key) { return userData.ContainsKey(key); }

    /// Save & Load
    static void LocalLoad() {
        if (PlayerPrefs.HasKey(GetEncryptedKey())) {
            userData = Encryption.DecryptDict(PlayerPrefs.GetString(GetEncryptedKey()), encryptionKey);
        } else {
            userData = new Dictionary<string, string>();
            LocalSave();
        }
    }
    static void LocalSave() {
        string encryptedData = GetEncryptedData(); string encryptedKey = GetEncryptedKey();
        // An empty dictionary encrypts to an empty string, and in that case every PlayerPrefs
        // entry is deleted, not only this one.
        if (string.IsNullOrEmpty(encryptedData)) { PlayerPrefs.DeleteAll(); }
        else { PlayerPrefs.SetString(encryptedKey, encryptedData); PlayerPrefs.Save(); }
    }
    static string GetEncryptedKey() { return Encryption.Encrypt(encryptionKey, encryptionKey); }
    static string GetEncryptedData() { return Encryption.EncryptDict(userData, encryptionKey); }

    /// Fake Key & Data(For Hacking Prevention)
    static string GetFakeKey(int index, string originalKey) {
        int size = originalKey.Length;
        while (originalKey == GetEncryptedKey()) {
            originalKey = string.Empty;
            for (int i = 0; i < size; i++) { originalKey += Encryption.RandomChar(encryptionKey[i], index).ToString(); }
            index *= (10 + securityLevel);
        }
        return originalKey;
    }
    /// <summary>
    /// Shuffles the characters with swaps chosen by RNG seeded with index, so the same index and
    /// input always give the same output; an empty string is returned as it is.
    /// </summary>
    static string GetFakeData(int index, string originalData) {
        char[] data = originalData.ToCharArray();

        for (int j = 0; j < data.Length; j++) {
            int k = Encryption.RNG(index, j, originalData.Length);
            char temp = data[k];
            data[k] = data[j];
            data[j] = temp;
        }

        return new string(data);
    }

    ///Setters
    public static void SetInt(string key, int value) {
        if (userData.ContainsKey(key)) { userData[key] = value.ToString(); } else { userData.Add(key, value.ToString()); }
        LocalSave();
    }
    /// Getters	
    public static int GetInt(string key) {
        if (HasKey(key)) { if (int.TryParse(userData[key], out int result)) { return result; } else { Debug.LogError("couldn't parse value for key'" + key + "'"); } }
        Debug.LogError("key '" + key + "' not found"); return 0;
    }
    public static void SetFloat(string key, float value) {
        if (HasKey(key)) { userData[key] = value.ToString(); } else { userData.Add(key, value.ToString()); }
        LocalSave();
    }
    public static float GetFloat(string key) {
        if (HasKey(key)) { if (float.TryParse(userData[key], out float result)) { return result; } else { Debug.LogError("couldn't parse value for key'" + key + "'"); } }
        Debug.LogError("key '" + key + "' not found"); return 0;
    }
    public static void SetString(string key, string value) {
        if (HasKey(key)) { userData[key] = value; } else { userData.Add(key, value); }
        LocalSave();
    }
    public static string GetString(string key) {
        if (HasKey(key)) { return userData[key]; } else { Debug.Log("key '" + key + "' not found"); return string.Empty; }
    }
}
