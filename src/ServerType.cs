/// <summary>
/// 服务器类型, 排行榜以 using static 引入
/// </summary>
public static class ServerType
{
}
