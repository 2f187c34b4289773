//Generate By PackageToolWindow 禁止修改该文件
namespace QAssetBundle
{
    /// <summary>
    /// Compile-time string constants naming one bundle and one asset inside that class.
    /// </summary>
    public class Uiapplychannel_prefab
    {
        public const string BundleName = "uiapplychannel_prefab";
        public const string UIAPPLYCHANNEL = "uiapplychannel";
    } 
}
