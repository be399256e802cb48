using UnityEngine;

/// <summary>
/// The project's debug print.
/// </summary>
public static class MyPrint
{
    public static void myPrint(string message)
    {
        Debug.Log(message);
    }
}
