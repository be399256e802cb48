/*
 * Animates the main orthographic camera between a full view and a closer framing that fits the
 * current level's pieces. CalculateSize turns a bounding box into a target size and position and
 * starts the zoom-in, and TurnNormal starts the zoom-out. Update advances whichever animation is
 * flagged, and zoom-out wins if both are set. Start must run first, because it records the normal
 * position and far size and registers this object with GameManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameCamera : MonoBehaviour {


    private float starttimefar;
    private bool issettedfar=false;

    private float starttimeclose;
    private bool issettedclose=false;
    private Camera mcamera;
    private float farsize;
    private float closesize;
    private float lastclosesize;
    private GameObject maxy;
    private GameObject miny;
    private Vector3 goPositionNormal;
    private Vector3 goPositionForInGameLevel;

    private Vector3 lastPos;


	void Start ()
	{
        // Captured once, so the camera must be at its full-view spot when Start runs; RunFar and
        // packOpen return it here.
        goPositionNormal = Camera.main.gameObject.transform.position;
        mcamera = Camera.main;

        farsize = Camera.main.GetComponent<CameraScript>().startsize_c;
        GameManager.instance.inGameCamera=this;
        maxy = GameManager.instance.uiManager.maxy;
        miny = GameManager.instance.uiManager.miny;
    }

    public void CalculateSize(float maxx, float minxx,float maxy,float miny) {

		

        // The +1 counts both edge cells. Example: maxy 10 and miny 4 give dify 7 and calcPercentY
        // 700/130 ≈ 5.38, which the clamp below raises to 7.15.
        float dify = maxy - miny + 1;
        float calcPercentY = (dify * 100) / 130;


        float difx = maxx - minxx + 1;
        float deg =  80;
        // Narrow layouts use a smaller divisor and so get a larger value: difx 6 gives 600/70 ≈
        // 8.57 instead of 7.5.
        if(difx < 7) {
            deg = 70;
        }
        float calcPercentX = (difx * 100) / (deg);




        int level =  GameManager.instance.levelcontroller.GetCurrentLevel();
        // The larger axis wins and is held to 7.15..15 before the per-level addition, so levels 2,
        // 3 and 5 can reach 15.8.
        float sizeclose =  Mathf.Clamp(  Mathf.Max(calcPercentX, calcPercentY) , 7.15f, 15);

        if(level==2 || level == 3 || level==5){
            sizeclose+=0.8f;
        }

        SetSize(sizeclose);
        float hx=(maxx+minxx)/2.0f;

        Vector3 temp=Camera.main.transform.position;

        goPositionForInGameLevel = new Vector3(  hx ,    temp.y   ,   temp.z      );

        // For taller layouts the target y is the box centre pulled down by 28% of the half-height;
        // otherwise the normal y is kept. Example: maxy 12 and miny 2 give difs 5, m 7 and a
        // target y of 5.6.
        if(dify>5) {
            float difs=(maxy-miny)/2.0f;
            float m=difs+miny;
            goPositionForInGameLevel=  new Vector3(  hx,m -0.28f*difs ,goPositionNormal.z );
        }else {
            goPositionForInGameLevel = new Vector3(hx, goPositionNormal.y, goPositionNormal.z);
        }
    }

	private void SetSize(float csize) {

        // The lerp in RunClose starts from wherever the camera is now, so a zoom-in can begin
        // partway through another animation.
        lastclosesize=mcamera.gameObject.GetComponent<Camera>().orthographicSize;
        lastPos=mcamera.gameObject.transform.position;
        closesize=csize;
        issettedclose=true;
        starttimeclose=Time.time;

    }

    public void TurnNormal() {

        lastPos=mcamera.gameObject.transform.position;
        starttimefar=Time.time;
        issettedfar=true;
        // Snapping to the close size lets RunFar interpolate from a known value rather than from
        // the camera's current size.
        mcamera.gameObject.GetComponent<Camera>().orthographicSize=closesize;
    }



    public float getFarSize() {
        return farsize;
    }

    public float getCloseSize() {
        return closesize;
    }

    public void packOpen() {
        Camera.main.transform.position =  goPositionNormal;
    }
    public virtual void RunFar() {

        // The factor 2 makes zoom-out last half a second. Once war exceeds 1 the flag clears, and
        // no further size or position update is made.
        float war = (Time.time - starttimefar) *2;
        if(war<=1 ) {

            mcamera.gameObject.GetComponent<Camera>().orthographicSize= closesize + (farsize - closesize)*war;
            mcamera.gameObject.transform.position = Vector3.Lerp(lastPos,goPositionNormal,war);

        }else if(war > 1) {
            issettedfar=false;
        }
    }

    public virtual void RunClose() {
        // 2 × 0.25 scales time by 0.5, so zoom-in takes two seconds.
        float war = (Time.time -starttimeclose) *2 *0.25f;
        if(war<=1) {
            mcamera.gameObject.GetComponent<Camera>().orthographicSize= lastclosesize - (lastclosesize - closesize)*war;
            mcamera.gameObject.transform.position = Vector3.Lerp(lastPos,goPositionForInGameLevel,war)    ;
        }
        else if(war > 1) {
            issettedclose=false;
        }
    }

    void Update() {
        if(issettedfar) {
            RunFar();
        }else  if(issettedclose) {
            RunClose();
        }
    }
}
