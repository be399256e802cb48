/*
 * Drives an end-of-level particle burst placed under a sprite. The burst stays stopped from Awake
 * until FinishScreen plays it, and EndLevel can start a second, linked system. In Start it mirrors
 * its own scale and position to match the parent's negative scale and sprite flips. It then tints
 * its start color toward the game's background color. The parent must have a SpriteRenderer, and
 * GameManager.instance must be set before Start runs.
 */
using UnityEngine;

public class FinishParticleEffect : MonoBehaviour
{

    [SerializeField] private Material endlvlmat;
    [SerializeField] private Gradient gradientcolor;

    private ParticleSystemRenderer psr;

    private ParticleSystem.VelocityOverLifetimeModule psv;

    private ParticleSystem.MainModule psm;

    private ParticleSystem.ColorOverLifetimeModule psc;

    private ParticleSystem.EmissionModule pse;

    [SerializeField] private GameObject nextParticle;

    private void Awake()
    {
       
        // Stopped here so the system does not auto-play when the object appears; FinishScreen
        // starts it later.
        gameObject.GetComponent<ParticleSystem>().Stop();
    }
  
    // Start is called before the first frame update
    void Start()
    {

        pse = gameObject.GetComponent<ParticleSystem>().emission;

        psc = gameObject.GetComponent<ParticleSystem>().colorOverLifetime;
        
        psr = gameObject.GetComponent<ParticleSystemRenderer>();

        psv = gameObject.GetComponent<ParticleSystem>().velocityOverLifetime;
         
       psm = gameObject.GetComponent<ParticleSystem>().main;


        bool spriteSwapX = transform.parent.GetComponent<SpriteRenderer>().flipX;

        bool spriteSwapY = transform.parent.GetComponent<SpriteRenderer>().flipY;

        Vector3 theScale = transform.parent.transform.localScale;

        int sizeMultiplierX = 1;
        int sizeMultiplierY = 1;


        int posSwapX = 1;
        int posSwapY = 1;

        // A negative parent scale on an axis flips the multiplier, and a sprite flip toggles it
        // again and also mirrors the local position. Example: a parent scale x of -2 with flipX
        // set gives sizeMultiplierX 1 and posSwapX -1.
        if (theScale.x < 0)
            sizeMultiplierX = -1;

        if (theScale.y < 0)
            sizeMultiplierY = -1;

        if (spriteSwapX)
        { 
            sizeMultiplierX = sizeMultiplierX * -1;
            posSwapX = posSwapX * -1;
        }
   

        if (spriteSwapY)
        { 
            sizeMultiplierY = sizeMultiplierY * -1;
            posSwapY = posSwapY * -1;
        }


        transform.localScale = new Vector3(sizeMultiplierX * transform.localScale.x,sizeMultiplierY * transform.localScale.y,1);

        Vector3 pos = transform.localPosition;

        transform.localPosition = new Vector3(pos.x*posSwapX,pos.y*posSwapY,pos.z);



        Color bgColor = GameManager.instance.colorHandler.getBackgroundColor();

        Color whiteBased = Color.white;

        // A Lerp factor of 0.85 takes 85 percent of the background color and 15 percent white;
        // alpha is then forced to fully opaque.
        Color trans = Color.Lerp(whiteBased, bgColor,0.85f);

        trans.a = 1f;

        psm.startColor = trans;




    }

    // Update is called once per frame
    void Update()
    {
      
    }

    public void FinishScreen()
    { 
        gameObject.GetComponent<ParticleSystem>().Play();
    }

    public void EndLevel()
    {
        if(nextParticle)
        { 
             nextParticle.GetComponent<ParticleSystem>().Play();

        }
    }
}
