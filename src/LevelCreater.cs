using System.Globalization;
using UnityEngine;

/// <summary>
/// Loads levels from Resources/levels.txt. Line n is level n: its objects separated by spaces,
/// each "kind+imageid,x,y[,flips[,rotation]]". Kind p is a piece, t a target; flips are letters,
/// x and y for the sprite, X and Y for the transform; rotation is z in degrees. Examples:
/// "p1,14.5,16.5", "t1,17.5,16.5,X", "t3,17.5,15.5,y,90".
/// </summary>
public class LevelCreater : MonoBehaviour
{
    public static LevelCreater instance;
    string[] levels;

    void Awake()
    {
        instance = this;
    }

    public void LoadLevel(int level)
    {
        if (levels == null)
        {
            levels = Resources.Load<TextAsset>("levels").text.Split('\n');
        }
        foreach (string item in levels[level - 1].Trim().Split(' '))
        {
            string[] f = item.Split(',');
            int imageid = int.Parse(f[0].Substring(1));
            Vector3 pos = new Vector3(float.Parse(f[1], CultureInfo.InvariantCulture), float.Parse(f[2], CultureInfo.InvariantCulture));
            string flips = f.Length > 3 ? f[3] : "";
            Quaternion rot = Quaternion.Euler(0f, 0f, f.Length > 4 ? float.Parse(f[4], CultureInfo.InvariantCulture) : 0f);
            if (f[0][0] == 't')
            {
                BoardManager.instance.LoadResultImage(pos, flips.Contains("x"), flips.Contains("y"), flips.Contains("X"), flips.Contains("Y"), rot, imageid);
            }
            else
            {
                BoardManager.instance.LoadMirrorableImage(pos, flips.Contains("x"), flips.Contains("y"), flips.Contains("X"), flips.Contains("Y"), rot, imageid);
            }
        }
    }
}
