/// <summary>
/// 移动方式 0 由 FixedUpdate 移动
/// </summary>
public static class MoveTypeEnum
{
    public const int PlayerControl = 0;
}
