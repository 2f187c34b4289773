/// <summary>
/// 出售和仓库建筑的显示
/// </summary>
public class EventOnSaleOpen
{
    public bool show;
}
