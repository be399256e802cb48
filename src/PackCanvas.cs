/*
 * Opens the pack menu by enabling the first child, starting the mask shrink at a given point and
 * giving a medium haptic impact. Close starts the mask growth; when that growth ends,
 * MaskController.Hide deactivates the mask.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackCanvas : MonoBehaviour
{

    [SerializeField] private GameObject mask;
    [SerializeField] private GameObject eclipss;

    private void Awake()
    {
    }

    public void MaskActive()
    {
        mask.SetActive(true);
    }

    public void Open(Vector3 circleposition)
    {

        // This assumes the canvas has at least one child object.
        transform.GetChild(0).gameObject.SetActive(true);
        this.mask.GetComponent<MaskController>().startSmaller(circleposition);
        ImpactFeedback intensity = ImpactFeedback.Medium;
        TapticManager.Impact(intensity);
    }

    public void Close(Vector3 pos)
    {
        this.mask.GetComponent<MaskController>().startBigger(pos);
    }

    public void ClosePackMenu()
    {

        transform.GetChild(0).gameObject.SetActive(false);
    }
    void Update()
    {
    }

}
