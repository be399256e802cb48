using System.Collections;
using UnityEngine;

/// <summary>
/// The wheel: eight reward sectors of 45 degrees, rewards 0-7.
/// </summary>
public class WheelOfFortune : MonoBehaviour
{
    public float spinTime = 3f;
    public int turns = 5;

    public void Spin()
    {
        StartCoroutine(Turn(Random.Range(0, 8)));
    }

    /// <summary>
    /// Turns a few full rounds, slowing down, and stops with the reward's sector on top.
    /// </summary>
    IEnumerator Turn(int reward)
    {
        float start = Time.time;
        float angle = 360f * turns + reward * 45f;
        while (Time.time - start < spinTime)
        {
            float t = 1f - (Time.time - start) / spinTime;
            transform.localRotation = Quaternion.Euler(0f, 0f, angle * (1f - t * t));
            yield return null;
        }
        transform.localRotation = Quaternion.Euler(0f, 0f, angle);
        WheelOfFortuneManager.instance.AddToDataBase(reward);
        WheelOfFortuneManager.instance.OpenAwardScreen(reward);
    }
}
