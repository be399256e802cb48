/*
 * Holds universe names in a list and returns one for a level or for a pack position.
 */
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public partial class UniverseNames: MonoBehaviour
{

    public List<string> universenames = new List<string>();



    public string getname(int level)
    {
        string ret = null;

        int packid = level / StaticInfos.packslevelsize;
        int inpackid = level % StaticInfos.packslevelsize;

        // With pack size 10, levels 20 and 21 both return universenames[2], and level 25 returns
        // null.
        if(inpackid == 1 || inpackid == 0)
            ret = universenames[packid];
        
        return ret;
    }

    public string getname(int pack, int zeroorone)
    {

        // Adds the two arguments to form a direct index, so pack plus zeroorone must be within the
        // list.
        string ret = universenames[pack+ zeroorone];

        return ret;
    }
}
