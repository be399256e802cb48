using UnityEngine;

public class ForLevelCreaterMirrorableSprite : MonoBehaviour
{
    public bool remove = false;
    public bool isitreferance = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Ticking remove in the Inspector deletes this object on the next frame.
        if(remove)
        {
            RemoveForTutorial();
        }
    }
    public void RemoveForTutorial()
    {
        BoardManager.instance.ForCreaterModeRemoveFromMirrorableObjects(this.gameObject);
        // The flag is cleared before Destroy because the object only goes away at the end of the
        // frame.
        remove = false;
        Destroy(this.gameObject);
    }
}
