/// <summary>
/// 可被禁用的按钮 请求结束后由请求方重新开启
/// </summary>
public interface IBtn
{
    void SetEnable(bool b = true);
}
