/*
 * Registers itself on GameManager and routes pack open and close requests to PackCanvas and the
 * LineManager on the same GameObject, switching the particle effect and the UI, hint and tutorial
 * managers along with them.
 */
using UnityEngine;
public class PackManager : MonoBehaviour
{
    int packcount;
    int colorcount;
    public PackCanvas packCanvas;
    /// <summary>
    /// True for multiples of ten, including 0: 20 gives true, 21 gives false.
    /// </summary>
    public bool IsShouldOpenPack(int baselevel) // put the current level
    {
        if (baselevel % 10 == 0)
            return true;
        else
            return false;
    }

    public LineManager lineManager;
    public ScroolPanelController scroolPanelController;
    /// <summary>
    /// Replaces any assigned lineManager with the component on this GameObject.
    /// </summary>
    private void Start()
    {
        GameManager.instance.packManager = this;
        lineManager = gameObject.GetComponent<LineManager>();
    }

    void Update()
    {

    }

    public void FinishScreen200()
    {
        lineManager.FinishScreen200();
    }
    /// <summary>
    /// Groups levels by fifteen with thirds inside: level 16 gives pack 1 and colour 0, level 15
    /// gives pack 0 and colour 4.
    /// </summary>
    void LevelToPack(int baselevel) // put 0-199 base
    {
        baselevel -= 1;
        packcount = (int)(baselevel / 15);
        colorcount = (int)(baselevel % 15) / 3;
    }
    /// <summary>
    /// The canvas open animation is skipped on the first open; the map is always built or refreshed
    /// in the MID row.
    /// </summary>
    public void OpenPack(int currentlevel, Vector3 circleposition, bool isitfirstopen)
    {
        if (!isitfirstopen)
        {
            packCanvas.Open(circleposition);
        }
        lineManager.StartToCreateLines(LineManager.LineLocation.MID, packCanvas.gameObject, currentlevel);
        lineManager.particlEffect.SetActive(true);
        UIManager.instance.PackOn();
        HintManager.instance.PackOn();
        TutorialManager.instance.PackOn();
    }
    public void ClosePack(Vector3 circleposition)
    {
        packCanvas.Close(circleposition);
        lineManager.particlEffect.SetActive(false);
    }
    public void ClosePackMenu()
    {
        packCanvas.ClosePackMenu();
    }
    public void LaterFinishLevel()
    {
        GameManager.instance.controller.OnController();
    }

}
