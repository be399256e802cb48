/*
 * Holds one serializable layout of per-pack positions, which ScreenPositionCreator writes to JSON.
 * Its getters map a level number to a pack index with level / StaticInfos.packslevelsize, so
 * levels inside one pack share an entry. universenamepositions is the exception: it is indexed by
 * the raw argument.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ScreenPosition {

    public List<Vector3> linepositions_start = new List<Vector3>();
    public List<Vector3> linepositions_end = new List<Vector3>();
    public List<Vector3> circlepositions = new List<Vector3>();
    public List<Vector3> universenamepositions = new List<Vector3>();
    public List<Vector3> particlepositions = new List<Vector3>();
    public List<Vector3> particlerelativepositions = new List<Vector3>();


    public List<string> leveltexts = new List<string>();

    public Vector3 getlinepositions_start(int level) 
    {
        int packid = level / StaticInfos.packslevelsize;
        int inpackid = level % StaticInfos.packslevelsize;

        // With a pack size of 10, level 20 returns linepositions_start[2], level 23 returns the
        // fixed vector (-7, -7, -7), and level 1 returns index 0.
        if (inpackid == 0 || level == 1)
        {
            return linepositions_start[packid];
        }
        else
        {
            return new Vector3(-7f, -7f, -7f);
        }

    }
    public Vector3 getlinepositions_end(int level) {
        int packid = level / StaticInfos.packslevelsize;
        return linepositions_end[packid];
    }
    public Vector3 getcirclepositions(int level) {
        int packid = level / StaticInfos.packslevelsize;
        return circlepositions[packid];
    }

    public Vector3 getparticlepositions(int level)
    {
        int packid = level / StaticInfos.packslevelsize;
        return particlepositions[packid];
    }
    public Vector3 getparticlerelativepositions(int level)
    {
        int packid = level / StaticInfos.packslevelsize;
        return particlerelativepositions[packid];
    }
    public Vector3 getUniverseNamePosition(int level)
    {
        // Takes the argument as a direct list index, so the value must already be below the list's
        // count.
        return universenamepositions[level];
    }
}
