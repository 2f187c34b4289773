/*
 * Saves DataMng.mUserData as Rijndael-encrypted JSON, alternating between two files. DoSaveData
 * flips SwitchSaveFile on each call, so saves go FileName01, FileName02, FileName01 and so on,
 * starting with FileName01 in each session. ReadAllFile decrypts both files and keeps whichever
 * one loaded. If both loaded, it keeps the one with the higher Prosperity, and a tie goes to
 * FileName02. If neither loaded, it starts a fresh DataMine.
 */
using UnityEngine;


public class ResConfig
{
    public int VersionJson;
    public int VersionAbAndroid;
}

public class UserDataMgr
{
    static string FileName01 = "DataMine";
    static string FileName02 = "UserData02";
    static bool SwitchSaveFile = false;
    public static void ReadAllFile()
    {
        var dataMine01 = ReadDataMine(FileName01);
        var dataMine02 = ReadDataMine(FileName02);
        if (dataMine01 == null && dataMine02 == null)
        {
            DataMng.mUserData = new DataMine();
            return;
        }
        if (dataMine01 != null && dataMine02 == null)
        {
            DataMng.mUserData = dataMine01;
            return;
        }
        if (dataMine01 == null && dataMine02 != null)
        {
            DataMng.mUserData = dataMine02;
            return;
        }
        // Higher Prosperity picks the file, e.g. 120 against 90 keeps FileName01, whichever file
        // was written last.
        if (dataMine01.Prosperity > dataMine02.Prosperity)
        {
            DataMng.mUserData = dataMine01;
            return;
        }
        DataMng.mUserData = dataMine02;
        return;
    }

    static DataMine ReadDataMine(string filename)
    {
        string Json = IOHelper.ReadJsonPersistent(filename);
        Json = IOHelper.RijndaelDecrypt(Json, "REPLACE_WITH_KEY");
        // A null after decryption is treated as no save for that file.
        if (Json == null)
        {
            return null;
        }
        else
        {
            var dataMine = JsonUtility.FromJson<DataMine>(Json);
            return dataMine;
        }
    }

    public static void DoSaveData()
    {
        // Flips before writing, so a failed write leaves the other file as the fallback that
        // ReadAllFile can still load.
        SwitchSaveFile = !SwitchSaveFile;
        SaveData(SwitchSaveFile ? FileName01 : FileName02);
    }

    static void SaveData(string filename)
    {
        string Json = JsonUtility.ToJson(DataMng.mUserData);
        Json = IOHelper.RijndaelEncrypt(Json, "REPLACE_WITH_KEY");
        IOHelper.SaveJsonPersistent(Json, filename);
    }
}
