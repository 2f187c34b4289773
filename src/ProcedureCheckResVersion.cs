/// <summary>
/// 资源版本检查流程, 热更工具以 using static 引入
/// </summary>
public static class ProcedureCheckResVersion
{
}
