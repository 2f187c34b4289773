/*
 * Downloads text and zip archives over HTTP and unpacks zip bytes into the app's persistent data
 * folder. LoadZipAsync fetches an archive with GET and, on success, passes the bytes to SaveZip
 * with an empty folder name, so entries land directly under persistentDataPath. SaveZip writes
 * each entry to disk, using IsInsideFolder to skip entries whose resolved path leaves the target
 * folder, and reports failure by returning false instead of throwing.
 */
using GameFramework;
using GameFramework.Event;
using GameFramework.HotFix;
using GameFramework.Procedure;
using GameFramework.Resource;
using ICSharpCode.SharpZipLib.Zip;
using Loxodon.Framework.Asynchronous;
using QFramework;
using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;
using UnityGameFramework.Runtime;
using YooAsset;
using static ProcedureCheckResVersion;
public  class ToolsHotUpdata : Singleton<ToolsHotUpdata>
{
    private ToolsHotUpdata()
    {
    }

    /// <summary>
    /// Stored in PlayerPrefs under LoadConfigSeq as 1 or 0; reads true when the key was never set,
    /// because the default is 1.
    /// </summary>
    static bool IsLoadFromStreaming
    {
        get { return PlayerPrefs.GetInt("LoadConfigSeq", 1) == 1; }
        set { PlayerPrefs.SetInt("LoadConfigSeq", value ? 1 : 0); }
    }

    public static async Task<string> LoadText(string url)
    {
        // Sends a POST with an empty body and returns the downloadHandler text as received.
        UnityWebRequest uwr = UnityWebRequest.Post(url, "");
        await uwr.SendWebRequest();

        return uwr.downloadHandler.text;
    }

    public static async Task<bool> LoadZipAsync(string url)
    {
        UnityWebRequest unityWebRequest = UnityWebRequest.Get(url);
        UnityWebRequest uwr = await unityWebRequest.SendWebRequest();
        // Only a finished request with no error reaches extraction; otherwise the error is logged
        // and false is returned.
        if (unityWebRequest.isDone && unityWebRequest.error == null)
        {
            Debug.Log("下载成功");
            string persistentDataPath = Application.persistentDataPath;
            Debug.Log(persistentDataPath);
            if (!Directory.Exists(persistentDataPath))
            {
                Directory.CreateDirectory(persistentDataPath);
            }
            await new WaitForEndOfFrame();
            // An empty ZipID makes SaveZip extract into persistentDataPath itself with no
            // password.
            return SaveZip("", url, uwr.downloadHandler.data, null);
        }
        else
        {
            Debug.Log(unityWebRequest.error);
        }
        return false;
    }
    public static bool SaveZip(string ZipID, string url, byte[] ZipByte, string password)
    {
        bool Success = true;
        FileStream fs = null;
        ZipInputStream zipStream = null;
        ZipEntry _zipEntry = null;
        // With an empty ZipID the target is persistentDataPath followed by a slash; with "maps" it
        // is persistentDataPath/maps.
        ZipID = Application.persistentDataPath + "/" + ZipID;
        Debug.Log(ZipID);
        if (!Directory.Exists(ZipID))
        {
            //创建文件夹
            Directory.CreateDirectory(ZipID);
        }
        try
        {
            //文件流
            zipStream = new ZipInputStream(new MemoryStream(ZipByte));
            if (!string.IsNullOrEmpty(password))
            {
                zipStream.Password = password;
            }
            while ((_zipEntry = zipStream.GetNextEntry()) != null)
            {
                if (!string.IsNullOrEmpty(_zipEntry.Name))
                {
                    //获取文件地址
                    string fileName = Path.Combine(ZipID, _zipEntry.Name);
                    // An entry such as ../x resolves above the target, so it is logged and
                    // skipped.
                    if (!IsInsideFolder(ZipID, fileName))
                    {
                        Debug.Log("skip entry outside target folder: " + _zipEntry.Name);
                        continue;
                    }
                    fileName = fileName.Replace('\\', '/');
                    // After backslashes become slashes, a trailing slash marks a directory entry,
                    // which only gets a folder.
                    if (fileName.EndsWith("/"))
                    {
                        //创建文件夹
                        Directory.CreateDirectory(fileName);
                    }
                    else
                    {
                        //创建文件
                        Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                        fs = File.Create(fileName);
                        int size = 2048;
                        byte[] data = new byte[size];
                        // Copies the current entry in 2048-byte chunks; Read returns 0 at the end
                        // of that entry, not of the archive.
                        while (true)
                        {
                            //读取文件
                            size = zipStream.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                //写入文件
                                fs.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                        fs.Close();
                        // Nulling fs keeps the finally block from closing it again; fs is still
                        // set there only if an exception interrupted a write.
                        fs = null;
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            //解压失败
            Debug.Log(ex.ToString());
            // Entries extracted before the failure stay on disk.
            Success = false;
        }
        finally
        {
            //关闭
            if (fs != null)
            {
                fs.Close();
                fs.Dispose();
            }
            if (zipStream != null)
            {
                zipStream.Close();
                zipStream.Dispose();
            }
            if (_zipEntry != null)
            {
                _zipEntry = null;
            }
            //垃圾回收
            GC.Collect();
            GC.Collect(1);
        }
        return Success;
    }

    private static bool IsInsideFolder(string folder, string path)
    {
        // The appended separator stops a sibling such as /data/app2 from matching /data/app.
        // Example: folder /data/app and path /data/app/../evil resolve to /data/app/ and
        // /data/evil, which fails the ordinal prefix test.
        string baseFull = Path.GetFullPath(folder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
        string target = Path.GetFullPath(path);
        // This second test accepts a path that resolves to the folder itself.
        return target.StartsWith(baseFull, StringComparison.Ordinal)
            || target.TrimEnd('\\', '/') + Path.DirectorySeparatorChar == baseFull;
    }
}
