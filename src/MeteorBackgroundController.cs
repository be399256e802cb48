using UnityEngine;

/// <summary>
/// On the map's particle objects: plays their ParticleSystem while the map shows.
/// </summary>
public class MeteorBackgroundController : MonoBehaviour
{
    public void ShowImage()
    {
        GetComponent<ParticleSystem>().Play();
    }

    public void CleanImage()
    {
        GetComponent<ParticleSystem>().Stop();
    }
}
