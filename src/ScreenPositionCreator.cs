/*
 * Builds one random map layout at Start and saves it as JSON for ScreenPosition's getters to read.
 * The layout is a row of circles along a baseline, with a trimmed connecting line, a particle spot
 * and direction between neighbouring circles, and name-label points under the first and last
 * circle. Heights are drawn at random, and their sign alternates through the tersduz flip. Create
 * wraps the layout in a ScreenPositions and writes it under Application.dataPath.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class ScreenPositionCreator : MonoBehaviour {
    public ScreenPositions screenpositions;
    private string screenpositionsProjectFilePath = "/Resources/screenpositions.json";

    /// <summary>
    /// The mid baseline runs 10 units along x at y 14 and z 40.
    /// </summary>
    readonly Vector3 startPoint_mid = new Vector3(11f, 14f, 40f);
    readonly Vector3 endPoint_mid = new Vector3(21f, 14f, 40f);

    readonly Vector3 startPoint_top = new Vector3(10.5f, 21.5f, 40f);
    readonly Vector3 endPoint_top = new Vector3(21.5f, 21.5f, 40f);

    /// <summary>
    /// Sign multiplier flipped after every height draw, so consecutive circles sit on alternating
    /// sides of the baseline; the field keeps its value between calls.
    /// </summary>
    private float tersduz = 1f;


    private void Start()
    {
        Create();
    }

    private void Create()
    {
        screenpositions = new ScreenPositions();

        // Runs once, so positionslist ends up with a single layout.
        for(int j=0; j < 1; j++)
        {
            RandomPositions(screenpositions);
        }

        SaveJsonData();
    }

    private void RandomPositions(ScreenPositions screenpositions_list)
    {
        ScreenPosition screenpositionlist = new ScreenPosition();

        Vector3 startPoint = startPoint_mid;
        Vector3 endPoint = endPoint_mid;

        
        float diff = endPoint.x - startPoint.x;
        // (21 - 11) / 3 gives an x step of about 3.333 between circle centres.
        diff = diff/3;
        float before_height = Random.Range(0f, 5f);


        int before_level = -1;
        int numberofelementinonepack=0;

        float h = Random.Range(0f, 1.8f);
        h = Mathf.Abs(h);
        // h lies in [0, 1.8] and takes the current tersduz sign.
        h *= tersduz;

        tersduz = tersduz * -1;

        CreateEclipse(screenpositionlist, startPoint, new Vector3(0, h, 0));
        // The label sits one unit below the first circle.
        CreateUniverseText(screenpositionlist, startPoint, new Vector3(0, h, 0) - new Vector3(0, 1f, 0));

        before_height = h;
        int positiontoZoom = 0;
        for (int i = 1; i < 40; i++)
        {

            if (LevelToColorCount(i) != before_level)
            {

                h = Random.Range(0f, 1.8f);
                h = Mathf.Abs(h);
                h *= tersduz;

                tersduz = tersduz * -1;
                // Direction from the previous circle centre to the next, cut to length 0.7: with
                // step 3.333 and heights 1 then -1, (3.333, -2, 0) has length about 3.887 and
                // becomes about (0.600, -0.360, 0).
                Vector3 offset = startPoint + new Vector3(diff * (numberofelementinonepack + 1), h, 0) - (startPoint + new Vector3(diff * numberofelementinonepack, before_height, 0));
                offset = offset.normalized;
                offset = offset * .7f;
                // Both line ends move 0.7 toward each other, so the line stops short of each
                // circle instead of starting at its centre.
                Vector3 lstart = (offset + startPoint + new Vector3(diff * numberofelementinonepack, before_height, 0));
                Vector3 lend = (-offset + startPoint + new Vector3(diff * (numberofelementinonepack + 1), h, 0));

                Vector3 lcenter = lstart + (lend - lstart) / 2;
                float r = Vector3.Distance(lstart, lend);
                // Points from the line end back to its start; the particle entry stores it as its
                // direction.
                Vector3 relativeposition = lstart - lend;


                Quaternion rotation = Quaternion.LookRotation(relativeposition);

                CreateParticle(screenpositionlist, lcenter, relativeposition);


                // Same endpoints as lstart and lend.
                CreateLine(screenpositionlist, offset + startPoint + new Vector3(diff * numberofelementinonepack, before_height, 0), -offset + startPoint + new Vector3(diff * (numberofelementinonepack + 1), h, 0));

                before_height = h;
                numberofelementinonepack++;
                // The counter is raised first, so the new circle lands one x step further along
                // with the height just drawn.
                CreateEclipse(screenpositionlist, startPoint, new Vector3(diff * numberofelementinonepack, before_height, 0));

                positiontoZoom++;
            }



        }
        // The closing label uses endPoint and the last drawn height, one unit lower.
        CreateUniverseText(screenpositionlist, endPoint, new Vector3(0, h, 0) - new Vector3(0, 1f, 0));

        screenpositions_list.positionslist.Add(screenpositionlist);
    }

    private void CreateUniverseText(ScreenPosition screenPosition, Vector3 startPoint, Vector3 offset)
    {
        Vector3 universetext_position = startPoint+offset;
        string text= "Gezegen1";
        screenPosition.universenamepositions.Add(universetext_position);
    }


    private void CreateEclipse(ScreenPosition screenPosition, Vector3 startPoint, Vector3 offset)
    {


        Vector3 circleposition = startPoint + offset;
        screenPosition.circlepositions.Add(circleposition);
    }

    private void CreateLine(ScreenPosition screenPosition, Vector3 startPoint, Vector3 endPoint)
    {
        screenPosition.linepositions_start.Add(startPoint);
        screenPosition.linepositions_end.Add(endPoint);
    }

    private void CreateParticle(ScreenPosition screenPosition, Vector3 startPoint, Vector3 relativeposition)
    {
        screenPosition.particlepositions.Add(startPoint);
        screenPosition.particlerelativepositions.Add(relativeposition);
    }

    private int LevelToColorCount(int level)
    {
        int paletipositon = level / StaticInfos.packslevelsize;
        // Integer division: with pack size 10, level 25 gives 2.
        return paletipositon;
    }



    private void SaveJsonData()
    {
        string json = JsonUtility.ToJson(screenpositions);
        // Application.dataPath is the Assets folder in the editor, and File.WriteAllText replaces
        // any existing file.
        string path = Application.dataPath + screenpositionsProjectFilePath;
        File.WriteAllText(path, json);
    }
}
/// <summary>
/// Wraps the list because JsonUtility serializes objects, not a top-level List.
/// </summary>
[System.Serializable]
public class ScreenPositions{

    public List<ScreenPosition> positionslist = new List<ScreenPosition>();

}
