using QFramework;
using UnityEngine;

/// <summary>
/// 原生功能
/// </summary>
public static class NativeCall
{
    /// <summary>
    /// 图片保存到相册
    /// </summary>
    public static void SavePhoto(Texture2D texture)
    {
        // EncodeToPNG needs a readable texture, and the file name is unique only per
        // CLMath.GetUnixTime value.
        MonoSingleton<BridgeAndroid>.Instance.SavePhoto(texture.EncodeToPNG(), "share_" + CLMath.GetUnixTime() + ".png");
    }
}
