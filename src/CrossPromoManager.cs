using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the cross-promotion data from remote config and fetches each promoted app's images.
/// The static calls may come from another thread (FirebaseManager's fetch callback), so the
/// download only sets a flag and the scene instance does the work in Update.
/// </summary>
public class CrossPromoManager : MonoBehaviour
{
    public const string remoteConfigKey = "cross_promo";
    static volatile bool downloadRequested;
    static List<RemoteImages> loaded = new List<RemoteImages>();

    public static void DownloadCrossPromoAppsData()
    {
        downloadRequested = true;
    }

    public static RemoteImages GetRandomCrossPromo()
    {
        if (loaded.Count == 0) { return null; }
        return loaded[Random.Range(0, loaded.Count)];
    }

    void Update()
    {
        if (!downloadRequested) { return; }
        downloadRequested = false;
        loaded.Clear();
        string json = Firebase.RemoteConfig.FirebaseRemoteConfig.GetValue(remoteConfigKey).StringValue;
        if (string.IsNullOrEmpty(json)) { return; }
        CrossPromoDataGlobal global = JsonUtility.FromJson<CrossPromoDataGlobal>(json);
        foreach (CrossPromoDataGlobal.CrossPromoContent content in global.crossPromoContent)
        {
            StartCoroutine(FetchImages(JsonUtility.FromJson<CrossPromoData>(content.bundleData)));
        }
    }

    IEnumerator FetchImages(CrossPromoData data)
    {
        RemoteImages images = new RemoteImages();
        images.url = data.urls[0].url;
        string[] urls = { data.image_large, data.image_small, data.image_icon };
        for (int i = 0; i < urls.Length; i++)
        {
            WWW www = new WWW(urls[i]);
            yield return www;
            if (!string.IsNullOrEmpty(www.error)) { Debug.LogError("Cross promo image failed: " + www.error); yield break; }
            Texture2D texture = www.texture;
            images.sprites[i] = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }
        loaded.Add(images);
    }
}

/// <summary>
/// One promoted app: its large, small and icon sprites (in RemoteImage.ImageType order) and link.
/// </summary>
public class RemoteImages
{
    public string url;
    public Sprite[] sprites = new Sprite[3];

    public Sprite GetSprite(RemoteImage.ImageType imageType)
    {
        return sprites[(int)imageType];
    }
}
