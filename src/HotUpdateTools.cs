/*
 * Writes downloaded bytes into the persistent data folder and loads bundles through the legacy WWW
 * class, handing each finished WWW to a HandleBundleCallBack. ClientWWWLoad prefers a replaced
 * file in the persistent location and otherwise falls back to the base bundle path. ServerWWWLoad
 * loads the given URL directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using UnityEngine;

using System.Security.Cryptography;
using System.IO;

[Obsolete]
public class HotUpdateTools
{
    public static string BytesToString(byte[] mbyte)
    {
        return System.Text.Encoding.UTF8.GetString(mbyte);
    }
	    //替换本地资源，服务器下载进来后执行本地替换
    public static void ReplaceLocalRes(string fileName,byte[] data)
    {
        string path = Application.persistentDataPath+ "/" + fileName;
        FileInfo file = new FileInfo(path);
        if (!file.Directory.Exists)
        {
            file.Directory.Create();

        }

        // FileMode.Create truncates an existing file, so each call replaces its whole content.
        Stream mStream = new FileStream(path,FileMode.Create);
        mStream.Write(data,0,data.Length);
        mStream.Flush();
        mStream.Close();


    }

    private static  string WWWPath2FilePath(string wwwpath)
    {
        System.Text.RegularExpressions.Match m = new System.Text.RegularExpressions.Regex("^file:/+(?=[A-Za-z]:)|^file:/*(?=/)").Match(wwwpath);
        if (m.Success)
        {
            return wwwpath.Replace(m.Value, "");
        }
        else
        {
            return wwwpath;
        }
    }

	[Obsolete]
    public static IEnumerator ClientWWWLoad(string path, HandleBundleCallBack cb)
    {
     
        string wwwPath =   HotUpdateCfg.LocalPersistentDataPath + path;

        // The persistent copy is used when it exists on disk; otherwise the load goes to
        // LocalABBasePath.
        if (!System.IO.File.Exists(WWWPath2FilePath(wwwPath)))
        {
            wwwPath = HotUpdateCfg.LocalABBasePath + path;
        }
        WWW bundle = new WWW(wwwPath);
        // Polls once per frame until the download is done, then hands it to the callback.
        while (!bundle.isDone)
        {
            yield return new WaitForEndOfFrame();
          
        }

        yield return bundle;
        if (cb!=null)
        {
            cb(bundle);
        }
    }
	[Obsolete]
    public static IEnumerator ServerWWWLoad(string path, HandleBundleCallBack cb)
    {
        WWW  bundle = new WWW(path);

        yield return bundle;
        if (cb != null)
        {
            cb(bundle);
        }
     
    }

    public delegate void HandleBundleCallBack(WWW data);
}
