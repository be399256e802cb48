/*
 * Holds the player's saved progress and inventory: levels, score, hints, spins, ad and login
 * flags, an access token and two timestamps. Properties and get/set methods wrap the same public
 * fields. createNewGameInfo supplies the starting values, and SetLastLevel keeps maxlevel and
 * score in step as new levels are reached.
 */
using System;
using UnityEngine;

[Serializable]
public class GameInfo
{
    public int lastlevel;
    public int maxlevel;
    public int version;
    public bool ads;
    public int score;
    public string AccToken { get; set; }
    public bool Ads
    {
        get { return ads; }
        set { this.ads = value; }
    }

    public bool logged;
    public int hint;
    public bool itIsInfiniteHint;
    public int spin;

    public DateTime lastlogin;
    public DateTime noadsh24;

    public DateTime getLastLogin() => this.lastlogin;

    public void setLastLogin(DateTime dateTime)
    {
        this.lastlogin = dateTime;
    }

    public void setNoadsh24(DateTime value)
    {
        this.noadsh24 = value;
    }

    public DateTime getNoadsh24() => this.noadsh24;

    public static GameInfo createNewGameInfo()
    {
        // Members not set here keep their type defaults: version is 0, AccToken is null and both
        // DateTime fields are DateTime.MinValue.
        return new GameInfo
        {
            lastlevel = 1,
            maxlevel = 0,
            itIsInfiniteHint = false,
            ads = true,
            hint = 0,
            spin = 1,
            score = 0,
            logged = false


        };


    }

    public bool ItIsInfiniteHint
    {
        get { return itIsInfiniteHint; }
        set { this.itIsInfiniteHint = value; }
    }

    public void InfiniteHint()
    {
        this.itIsInfiniteHint = true;

    }

    public bool isItInfinite()
    {
        return itIsInfiniteHint;
    }

    public int Version
    {
        get { return version; }
        set { this.version = value; }
    }

    public int Hint
    {
        get { return hint; }
        set { this.hint = value; }
    }

    public int Spin
    {
        get { return spin; }
        set { this.spin = value; }
    }

    /// <summary>
    /// Nothing clamps the total, so a negative value can take it below zero, after which
    /// isThereHint returns false.
    /// </summary>
    public void addToHint(int value)
    {
        this.hint += value;
    }
    public void addToSpin(int value)
    {
        this.spin += value;
    }

    /// <summary>
    /// Logs the spin count on every call, then reports whether at least one spin is left.
    /// </summary>
    public bool isThereSpin()
    {
        Debug.Log("Spin : " + spin);
        if (spin > 0) { return true; }
        else { return false; }
    }



    public bool isThereHint()
    {
        if (hint > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// lastlevel always follows the level passed in. maxlevel and score only rise: reaching level 5
    /// with maxlevel 4 gives maxlevel 5 and score 60, while going back to level 2 changes neither.
    /// </summary>
    public void SetLastLevel(int level)
    {
        this.lastlevel = level;

        if (level > this.maxlevel)
        {
            this.maxlevel = level;
            score = this.maxlevel * 12;
        }


    }
    public bool Logged
    {
        get { return logged; }
        set { this.logged = value; }
    }

    public int MaxLevel
    {
        get { return maxlevel; }
        set { this.maxlevel = value; }
    }

    public int Score
    {
        get { return score; }
        set { score = value; }
    }

    public void PrintAll()
    {

    }

}
