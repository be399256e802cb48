/*
 * Stores one GameInfo as a BinaryFormatter file under Application.persistentDataPath. The file's
 * existence is what marks the game as opened before. Save overwrites or creates the file, Load
 * deserializes it or returns a fresh GameInfo, and Delete removes it, logging any exception.
 */
using System;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;



public static class SaveAndLoad
{
    public static readonly string path = "/2112124sw22345.dat";

    public static bool Isitfirstopen()
    {
        if (File.Exists(Application.persistentDataPath + path))
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public static void Save(GameInfo Pgameinfo)
    {

        if (File.Exists(Application.persistentDataPath + path))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream stream = File.Open(Application.persistentDataPath + path, FileMode.Open);
            bf.Serialize(stream, Pgameinfo);
            stream.Close();
        }
        else
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream stream = File.Create(Application.persistentDataPath + path);
            bf.Serialize(stream, Pgameinfo);
            stream.Close();
        }
    }

    public static GameInfo Load()
    {
        GameInfo Pgameinfo = new GameInfo();

        if (File.Exists(Application.persistentDataPath + path))
        {

            BinaryFormatter bf = new BinaryFormatter();
            using (FileStream stream = File.Open(Application.persistentDataPath + path, FileMode.Open))
            {
                // Any deserialization or IO error propagates to the caller; only the stream is
                // disposed.
                Pgameinfo = (GameInfo)bf.Deserialize(stream);
            }
        }
        else
        {
            Pgameinfo = new GameInfo();
        }

        return Pgameinfo;
    }

    public static void Delete()
    {
        try
        {
            // File.Delete does nothing for a missing file, and other failures are logged instead
            // of thrown.
            File.Delete(Application.persistentDataPath + path);

        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }

    }
}
