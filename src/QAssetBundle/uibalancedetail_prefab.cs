//Generate By PackageToolWindow 禁止修改该文件
namespace QAssetBundle
{
    /// <summary>
    /// Holds a bundle name constant and an asset name constant as strings.
    /// </summary>
    public class Uibalancedetail_prefab
    {
        public const string BundleName = "uibalancedetail_prefab";
        public const string UIBALANCEDETAIL = "uibalancedetail";
    } 
}
