/*
 * Holds the display strings behind the channel detail panel. UpdateVm turns a channel detail
 * response into text: amounts get the 元 suffix and head counts get 人. It also derives the slider
 * fill and the percentage text from the stage's current and target money. The bound panel picks up
 * each assignment.
 */
using MyPackageName;
using CL;

namespace QFramework.Example
{
    public  class VmChannelDetail : VmBase
   {
	#region Generate ApplyVmFields
    
	public  VmString TxtTodayProfit = new VmString();
    public  VmString TxtTodayAddNum = new VmString();
    public  VmString TxtMonthProfit = new VmString();
    public  VmString TxtMonthAddNUm = new VmString();
    public  VmString TxtAllProfit = new VmString();
    public  VmString TxtAllAddNum = new VmString();
    
	public  VmString TxtCurrentStage = new VmString();
    public  VmString TxtStageMoney = new VmString();
    public  VmString TxtStageSpeedMult = new VmString();
    public  VmFloat SliderValue = new VmFloat();
    public  VmString TxtStageProgress = new VmString();
	#endregion
			
	
	#region Create  Template Methods
    /// <summary>
    /// 渠道详情数据更新
    /// </summary>
    /// <param name="info">渠道详情</param>
    public void UpdateVm(InfoChannelDetail info)
    {
        // Values are written directly into the interpolated strings without any formatting.
        TxtTodayProfit.Value = $"{info.data.today_profit}元";
        TxtTodayAddNum.Value = $"{info.data.today_add_num}人";
        TxtMonthProfit.Value = $"{info.data.month_profit}元";
        TxtMonthAddNUm.Value = $"{info.data.month_add_num}人";
        TxtAllProfit.Value = $"{info.data.all_profit}元";
        TxtAllAddNum.Value = $"{info.data.all_add_num}人";
        TxtCurrentStage.Value = info.data.stage.stage_title;
        // Rich-text color tags show the current amount and the target amount in two colors,
        // separated by a slash.
        TxtStageMoney.Value = $"<color=#EE837F>{info.data.stage.stage_money}元</color>/<color=#587A9F>{info.data.stage.stage_bg_money}元</color>";
        // Both strings are parsed with float.Parse, which throws on text that is not numeric. For
        // example, "30" over "120" gives 0.25. A target of "0" gives Infinity, or NaN when both
        // values are zero.
        SliderValue.Value = (float.Parse(info.data.stage.stage_money) / float.Parse(info.data.stage.stage_bg_money));
        TxtStageSpeedMult.Value = $"{info.data.stage.stage_speed}倍加速中";
        // The ratio is multiplied by 100 and formatted with N2, so 0.25 becomes "25.00", with
        // group separators for large values.
        TxtStageProgress.Value = $"已完成{string.Format("{0:N2}", SliderValue.Value*100)}%，完成后{info.data.stage.stage_bg_money}元自动转入钱包";
    }
	#endregion
   
   }
}
