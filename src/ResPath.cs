/// <summary>
/// 资源路径
/// </summary>
public class ResPath
{
    /// <summary>
    /// Path under Resources with a trailing slash; append the file name directly.
    /// </summary>
    public const string ClothInShop = "Sprite/ShopCloth/";
}
