//Generate By PackageToolWindow 禁止修改该文件
namespace QAssetBundle
{
    /// <summary>
    /// Two string constants: the bundle name and an asset name it carries.
    /// </summary>
    public class Uiblackbg_prefab
    {
        public const string BundleName = "uiblackbg_prefab";
        public const string UIBLACKBG = "uiblackbg";
    } 
}
