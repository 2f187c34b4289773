using UnityEngine;

/// <summary>
/// 热更资源路径 (www 地址)
/// </summary>
public static class HotUpdateCfg
{
    // 下载到本地的资源
    public static string LocalPersistentDataPath = "file://" + Application.persistentDataPath + "/";
    // 包内的资源
    public static string LocalABBasePath = "file://" + Application.streamingAssetsPath + "/";
}
