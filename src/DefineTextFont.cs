using UnityEngine;

using UnityEngine.UI;

public class DefineTextFont : MonoBehaviour
{
    public FontType fontType;

    public float fontsizeScaler;
    // Start is called before the first frame update
    void Start()
    {

        GetComponent<Text>().font = GameManager.instance.fontController.getFont(fontType);

         // Find the desired aspect-ratio
        float aspectRatio = (16f/9f);

        // Most common case is a height that exceeds the desired aspect
        float actAspectRatio = (float)Screen.height/(float)Screen.width;
        // Ratio of 16:9 to the real height/width; taller screens get values below 1 and smaller
        // text.
        float differenceRatio = aspectRatio/actAspectRatio;


        float idealheigth = 2560f;
        // Scales sizes designed for a 2560 pixel tall screen; a 1280 tall screen gives 2.
        float diffSize = idealheigth /(float)Screen.height;
      
        // Scalers of 0.4 or below keep the font size set in the inspector.
        if(fontsizeScaler>0.4f)
        {
            // Since diffSize times Screen.height is 2560, the size is 25.6 times the scaler times
            // differenceRatio; scaler 2 on a 16:9 screen gives 51.
            GetComponent<Text>().fontSize = (int)(diffSize*differenceRatio*((float)(Screen.height)/100f*fontsizeScaler));
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
