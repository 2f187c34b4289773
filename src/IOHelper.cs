using System;
using UnityEngine;
using System.Security.Cryptography;
using System.IO;
using System.Text;

/// <summary>
/// 文件读取
/// </summary>
public static class IOHelper
{
    public const string key = "YOUR_KEY_16BYTES";
    public static string LocalPersistentDataPath = "file://" + Application.persistentDataPath;  


    public static void SaveJsonPersistent(string  toSave, string fileName)
    {
        string dataPath = Application.persistentDataPath;
        string path = Application.persistentDataPath + "/Save/";
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        // The Save folder is created when missing, and an existing file is overwritten.
        File.WriteAllText(path + "/" + fileName, toSave);
    }

    public static string ReadJsonPersistent(string fileName)
    {
 
        string dataPath = Application.persistentDataPath;
        string path = Application.persistentDataPath + "/Save/";
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        string dataString = path + "/" + fileName;
        // The folder is created even on a read, and a missing file gives null.
        if (File.Exists(dataString))
        {
            return File.ReadAllText(dataString);
        }
 
        return null;
    }

    private static void createORwriteConfigFile(string path, string name, string info)
    {
        StreamWriter sw;
        FileInfo t = new FileInfo(path + "//" + name);
        // Creates the file or appends to it, so each call adds one line.
        if (!t.Exists)
        {
            sw = t.CreateText();
        }
        else
        {
            sw = t.AppendText();
        }
        sw.WriteLine(info);
        sw.Close();
        sw.Dispose();
    }
    private static void DeleteFile(string path, string name)
    {

        File.Delete(path + "//" + name);


    }

    private static string LoadFile(string path, string name)
    {
        StreamReader sr = null;
        FileInfo t = new FileInfo(path + "//" + name);
        // A missing file returns the text "error"; otherwise only the first line is returned.
        if (!t.Exists)
        {
            return "error";
        }
        sr = File.OpenText(path + "//" + name);

        string info1 = sr.ReadLine();
        sr.Close();
        sr.Dispose();
        return info1;

    }
    public static bool IsFileExists(string fileName)
    {
 
        return File.Exists(fileName);
    }

    public static bool IsDirectoryExists(string fileName)
    {
        return Directory.Exists(fileName);
    }


    /// <summary>
    /// create file
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="content"></param>
    public static void CreateFile(string fileName, string content)
    {
        // File.CreateText overwrites an existing file.
        StreamWriter sw = File.CreateText(fileName);
        sw.Write(content);
        sw.Close();
    }

    /// <summary>
    /// 新建文件夹
    /// </summary>
    /// <param name="fileName"></param>
    public static void CreateDirectory(string fileName)
    {

        if (IsDirectoryExists(fileName))
        {
            return;
        }
        Directory.CreateDirectory(fileName);
    }

    /// <summary>
    /// 删除文件夹
    /// </summary>
    /// <param name="fileName"></param>
    public static void DeleteDirectory(string fileName)
    {
        Debug.LogError("DeleteDirectory======" + fileName);
        if (!IsDirectoryExists(fileName))
        {
            return;
        }

        Debug.LogError("DeleteDirectory===11===" + fileName);
        // The true flag deletes all contained files and subfolders too.
        Directory.Delete(fileName,true);

    }

    /// <summary>
    /// 删除文件
    /// </summary>
    /// <param name="fileName"></param>
    public static void DeleteFileExists(string fileName)
    {
        Debug.LogError("DeleteFileExists==00====" + fileName);
        // A missing file is skipped without error.
        if (!IsFileExists(fileName))
        {
            return;
        }
        Debug.LogError("DeleteFileExists===11===" + fileName);
        File.Delete(fileName);

    }

 
    /// <summary>
    ///  数据存储的方式
    /// </summary>
    /// <param name="fileName"></param>
    /// <param name="pObject"></param>
    public static  void SetData(string fileName, object pObject)
    {
        //序列化
        string toSave = SerializeObject(pObject);
        Debug.Log("保存的数据fileName==========" + fileName);
        Debug.Log("保存的数据toSave==========" + toSave);
        // The file holds Base64 ciphertext, not readable JSON. fileName is a full path here, not
        // one relative to the Save folder.
        toSave = RijndaelEncrypt(toSave, key);//将字符串加密
        Debug.Log("保存的数据toSave==========" + toSave);
      
        StreamWriter sw = File.CreateText(fileName);
        sw.Write(toSave);
        sw.Close();
    }
    public static string GetData(string fileName)
    {
            if (!IsFileExists(fileName))
            {
            return null;
            }
            StreamReader sw = File.OpenText(fileName);
            // Null comes back both for a missing file and for content that does not decode or
            // decrypt with the key.
            string tmp = RijndaelDecrypt(sw.ReadToEnd(), key);
            sw.Close();
            return tmp;
        
    }

    public static string RijndaelEncrypt(string pString, string pKey)
    {
        Byte[] keyArray = Encoding.UTF8.GetBytes(pKey);
        Byte[] toEncryptArray = Encoding.UTF8.GetBytes(pString);
        RijndaelManaged rDel = new RijndaelManaged();
        // The key bytes are the UTF-8 encoding of pKey, which must be 16, 24 or 32 bytes or
        // setting Key throws. ECB takes no IV, so decryption needs only the key, and PKCS7 pads to
        // the 16-byte block.
        rDel.Key = keyArray;
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;
        ICryptoTransform cTransform = rDel.CreateEncryptor();
        Byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }
    public static string RijndaelDecrypt(string pString, string pKey)
    {
        Byte[] keyArray = Encoding.UTF8.GetBytes(pKey);
        Byte[] toEncryptArray = null;
        try
        {
             // Text that is not valid Base64 is caught here and turns into a null result.
             toEncryptArray = Convert.FromBase64String(pString);
        }
        catch (Exception e)
        {
            
        }
        if (toEncryptArray == null)
        {
            return null;
        }

        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;
        ICryptoTransform cTransform = rDel.CreateDecryptor();
        Byte[] resultArray = null;
        try
        {
            // A wrong key or corrupted data makes the padding check fail; the exception is caught
            // here and null is returned.
            resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        }
        catch (Exception e)
        {
            
        }
        if (resultArray == null)
        {
            return null;
        }
        return Encoding.UTF8.GetString(resultArray);
    }


    /// <summary>
    /// 序列化
    /// </summary>
    /// <returns></returns>
    public static string SerializeObject(System.Object pObject)
    {
        string serializedObject = string.Empty;
        serializedObject = JsonUtility.ToJson(pObject);
        return serializedObject;
    }

    /// <summary>
    /// 反序列化
    /// </summary>
    /// <returns></returns>
    private static object DeserializeObject(string pString, System.Type pType)
    {
        object deserializedObject = null;
        deserializedObject = JsonUtility.FromJson<object>(pString);
         Debug.LogError("deserializedObject=========="+ deserializedObject);
        return deserializedObject;
    }

    /// <summary>
    /// 获取 streaming目录的地址
    /// </summary>
    /// <param name="path"></param>
    /// <param name="ifwwwLoad"></param>
    /// <returns></returns>
    public static string GetStreamingAssets(string path, bool ifwwwLoad)
    {
        string tmpReutrn = "";


        if (ifwwwLoad)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                        tmpReutrn = "file://" + Application.streamingAssetsPath + "/" + path;
            }
            else
            {
                tmpReutrn = Application.streamingAssetsPath + "/" + path;
            }
        }
        else
        {
            Debug.Log("现在并不支持通过File类去访问 如果发现可以的同学,请告诉我哦"); 
        }
        return tmpReutrn;
    }
    /// <summary>
    /// 取得 persistentData的目录
    /// </summary>
    /// <param name="path"></param>
    /// <param name="ifwwwLoad"></param>
    /// <returns></returns>
    public static string GetPersistentdatapath(string path, bool ifwwwLoad)
    {
        string tmpReutrn = "";
        if (ifwwwLoad)
        {
                tmpReutrn = "file://" + Application.persistentDataPath + "/" + path;
        }
        else
        {
            tmpReutrn = Application.persistentDataPath + "/" + path;
        }
       
        return tmpReutrn;
    }

}
