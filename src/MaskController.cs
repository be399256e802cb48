/*
 * Places this object at a given point and animates its scale over about 0.77 seconds, growing from
 * 1 to 300 or shrinking from 300 to 0. Start and position are set together by startBigger or
 * startSmaller, and each one raises its own flag that Update reads every frame. When the growth
 * ends, Hide tells the board, UI, hint, pack and tutorial managers, then deactivates the object.
 * When the shrink ends, the flag is simply cleared.
 */
using UnityEngine;

public class MaskController : MonoBehaviour
{
    private Vector3 position;
    private float starttime;
    private bool isstartsmaller;
    private bool isstartbigger;

    private void setPosition(Vector3 position)
    {
        this.position = position;
        this.gameObject.transform.position = this.position;
        this.starttime = Time.time;
    }

    public void startBigger(Vector3 position)
    {
        this.setPosition(position);
        isstartbigger = true;
    }

    public void startSmaller(Vector3 position)
    {
        this.setPosition(position);
        isstartsmaller = true;
    }

    // Update is called once per frame
    void Update()
    {
      
        // Elapsed seconds times 1.3 reach 1 after about 0.77 s. For example, 0.5 s in gives 0.65,
        // so the grow scale is 1 + 299 × 0.65 ≈ 195.35.
        float time = (Time.time - starttime) * 1.3f;
        if (isstartbigger)
        {
            // On the frame where time is exactly 0, neither branch runs and the scale is left
            // unchanged.
            if (time <= 1 && time > 0)
            {
                this.transform.localScale = Vector3.Lerp(new Vector3(1, 1, 1), new Vector3(300, 300, 300), time);
            }
            else if (time > 1)
            {
                // Snaps to the final scale, because the last interpolated frame may stop short of
                // 1.
                this.transform.localScale = new Vector3(300, 300, 300);
                // The flag is cleared before Hide so that Hide runs only once.
                isstartbigger = false;
                Hide();
            }
        }

        if (isstartsmaller)
        {
            
            if (time <= 1 && time > 0)
            {
                this.transform.localScale = Vector3.Lerp(new Vector3(300, 300, 300), new Vector3(0, 0, 0), time);
            }
            else if(time > 1)
            {
                this.transform.localScale = new Vector3(0, 0, 0);
                isstartsmaller = false;
            }
            
        }

    }

    public void Hide()
    {
       
        BoardManager.instance.CloserCamera();
        UIManager.instance.PackOff();
        BoardManager.instance.UnMaskImages();
        HintManager.instance.UnMaskImages();
        GameManager.instance.packManager.ClosePackMenu();
        HintManager.instance.StartedLevel();

        this.gameObject.SetActive(false);
        // The tutorial pack step runs only for the current levels listed here.
        if (GameManager.instance.levelcontroller.GetCurrentLevel() == 1 || GameManager.instance.levelcontroller.GetCurrentLevel() == 4 || GameManager.instance.levelcontroller.GetCurrentLevel() == 19)
        {
            TutorialManager.instance.PackOff();
        }

    }
}
