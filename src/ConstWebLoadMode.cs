/// <summary>
/// 网页加载方式, 同 UiWebPageData.urlOrHtml
/// </summary>
public enum ConstWebLoadMode
{
    Url = 0,
    Html = 1,
}
