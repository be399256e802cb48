using UnityEngine;

/// <summary>
/// Empty component, kept only as a script to attach.
/// </summary>
public class DotsGridManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
