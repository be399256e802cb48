/*
 * Fills an Image with a cross-promo sprite. Start begins a coroutine that asks CrossPromoManager
 * for a random entry every 2 seconds until the image has a sprite. A non-null entry sets the
 * sprite and the URL that VisitURL opens, marks the image loaded and notifies the UI manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RemoteImage : MonoBehaviour {
    public enum ImageType { Large, Small, Icon }
    public enum ContentType { CrossPromo };

    public ImageType imageType;
    public ContentType contentType;

    string url;
    bool isloaded;
    Image image;

    void Start() {
        image = GetComponent<Image>();
        StartCoroutine(AttemptUpdateButton());
    }

    private IEnumerator AttemptUpdateButton() {
        while (image.sprite == null) {
            if (contentType == ContentType.CrossPromo) { UpdateButton(CrossPromoManager.GetRandomCrossPromo()); }
            yield return new WaitForSeconds(2);
        }
    }

    private void UpdateButton(RemoteImages remoteData) {
        if (remoteData == null) { return; }

        image.sprite = remoteData.GetSprite(imageType);
        url = remoteData.url;
        isloaded = true;

        GameManager.instance.uiManager.CrossPromoLoaded();
    }
    public void VisitURL() { Application.OpenURL(url); }
    public bool isLoaded() { return isloaded; }
}
