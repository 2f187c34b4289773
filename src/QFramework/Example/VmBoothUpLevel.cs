/*
 * Backs the booth level-up panel. ShowBoothUpLevel, which returns early in the novice phase,
 * pushes UiBoothUpLevel, fills the bound values through UpdateVm and wires the close and upgrade
 * buttons. An upgrade press does one of three things. It refuses at the top star. It hands off to
 * a star-up request when the level sits one below a star threshold. Otherwise it charges
 * level_fee, advances the data, refreshes the shop stand and the panel, writes the booth back into
 * user info, saves it and plays a sound. UpdateVm turns a DataBooth into display strings, star
 * sprites and a bar fill.
 */
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Proxy.Targets;
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace QFramework.Example
{
public class VmBoothUpLevel : VmBase {
    public VmString TxtCurLevel = new VmString();
    public VmString TxtNextLevel = new VmString();
    public VmString TxtPrice = new VmString();
    public VmString TxtPeopelNum = new VmString();
    public VmString TxtSpeed = new VmString();
    public VmString TxtNeedPrice = new VmString();
    public VmString UrlStar01 = new VmString();
    public VmString UrlStar02 = new VmString();
    public VmString UrlStar03 = new VmString();
    public VmString UrlStar04 = new VmString();
    public VmString UrlStar05 = new VmString();
    public VmString UrlTypeIcon = new VmString();
    public VmString UrlTypeName = new VmString();
    public VmFloat BarPercent = new VmFloat();
    public VmBtn BtnClose = new VmBtn();
    public VmBtn BtnUpLevel = new VmBtn();
    public VmBtn BtnPressCancel = new VmBtn();
    public VmString TxtUpTip = new VmString();
    /// <summary>
    /// Indexed by booth type like UrlName, so type must be 0 to 5.
    /// </summary>
    public static string[] UrlIcon = new string[] { "包子", "糖葫芦", "麻辣烫", "烤串", "手抓饼", "奶茶" };
    string[] UrlName = new string[] { "Name包子", "Name糖葫芦", "Name麻辣烫", "Name烧烤", "Name手抓饼", "Name冰淇淋" };
    DataBooth mData;
    public void ShowBoothUpLevel(DataBooth data) {
        if(MonoSingleton<DataMng>.Instance.IsGreenHand()){
            return;
        }
        BlackBg.Push<UiBoothUpLevel>(UILevel.Pop, null, UILevel.Pop);
        mData = data;
        UpdateVm(mData);
        BtnClose.DelOnBtn = () => {
            BlackBg.Pop();
        };

        BtnUpLevel.DelOnBtn = () => {
            // Not enough coin leaves the button enabled, shows a toast and charges nothing.
            if (DataMng.mUserData.Coin < mData.level_fee) {
                BtnUpLevel.SetEnable(true);
                Singleton<UiCenter>.Instance.ShowToast("金币不足");
                return;
            }
            BoothLevelList boothData = DataMng.mGlobalParams.data.booth_level[data.type];
            // The top-star check ignores i, so it decides on the first pass. Example with star
            // levels 10, 20, 30: level 30 gives the max toast; level 19 matches i=1 (20-1),
            // disables the button and sends the star-up request; level 12 falls through to a
            // normal upgrade.
            for (int i = boothData.booth_star.Count - 1; i >= 0; i--) {
                if(mData.level == boothData.booth_star[boothData.booth_star.Count - 1].level) {//满级
                    Singleton<UiCenter>.Instance.ShowToast("当前店铺已到达最大等级");
                    return;
                }
                if (mData.level == boothData.booth_star[i].level - 1) {// 到达升级条件
                    BtnUpLevel.SetEnable(false);
                    Singleton<UiCenter>.Instance.ReqBoothUpStar(mData, BtnUpLevel);
                    return;
                }
            }
            MonoSingleton<DataMng>.Instance.AddCoin(-mData.level_fee);
            MonoSingleton<DataMng>.Instance.GetNextLvDataBooth(ref mData);
            // The clamp keeps the level below the next star threshold, so reaching a star always
            // goes through the request path above.
            if(mData.level >= mData.next_star_level) {  //异常检测
                mData.level = mData.next_star_level - 1;  
            }
            MonoSingleton<ShopMng>.Instance.mShops[mData.type].UpdateStand(mData);
            UpdateVm(mData);
            // The list entry is replaced before saving, so the saved user info holds the advanced
            // level.
            MonoSingleton<DataMng>.Instance.mUserInfo.boothList[data.type] = mData;
            CL.DataBase.Save(MonoSingleton<DataMng>.Instance.mUserInfo);
            CL.MonoSingleton<CL.AudioManager>.Instance.PlaySound(CL.AudioManager.AudioType.BoothLevelUp);
        };
    }
    public void UpdateVm(DataBooth data) {
        TxtCurLevel.Value = "等级:" + data.level;
        TxtNextLevel.Value = "等级:" + data.next_star_level;
        TxtUpTip.Value = $"下一星级：单价<color=#D4332B>+{data.next_selling_price}</color>  人数<color=#D4332B>+{data.next_reception}</color>  速度提升<color=#D4332B>{data.next_cooking_seconds}s</color>";
        TxtPrice.Value = data.selling_price.ToString();
        TxtPeopelNum.Value = data.reception.ToString();
        TxtSpeed.Value = data.cooking_seconds.ToString();
        TxtNeedPrice.Value = MonoSingleton<DataMng>.Instance.Coin2Str(data.level_fee);
        // With star_level 3, stars one to three get pingfen01 and four and five get pingfen02.
        UrlStar01.Value = (data.star_level >= 1) ? "pingfen01" : "pingfen02";
        UrlStar02.Value = (data.star_level >= 2) ? "pingfen01" : "pingfen02";
        UrlStar03.Value = (data.star_level >= 3) ? "pingfen01" : "pingfen02";
        UrlStar04.Value = (data.star_level >= 4) ? "pingfen01" : "pingfen02";
        UrlStar05.Value = (data.star_level >= 5) ? "pingfen01" : "pingfen02";
        UrlTypeIcon.Value = UrlIcon[data.type];
        UrlTypeName.Value = UrlName[data.type];
        // This is the fallback for star 0: level 5 with next_star_level 10 gives 0.5.
        BarPercent.Value = data.level * 1.0f / data.next_star_level;
        // Once a star is earned, progress is measured within the current star band. With star 1 at
        // level 10, level 15 and next 20 give 5/10 = 0.5.
        if(data.star_level > 0){
            var curLv = data.level - DataMng.mGlobalParams.data.booth_level[data.type].booth_star[data.star_level-1].level;
            var nextLv = data.next_star_level - DataMng.mGlobalParams.data.booth_level[data.type].booth_star[data.star_level-1].level;
            BarPercent.Value = curLv * 1.0f / nextLv;
        }
        // At five stars the bar is shown full and the next-star tip is cleared.
        if(data.star_level >= 5) {
            BarPercent.Value = 1;
            TxtUpTip.Value = "";
        }
        // This reads mData rather than the data argument, so mData must be set before UpdateVm is
        // called.
        BtnUpLevel.Interactable.Value = DataMng.mUserData.Coin >= mData.level_fee;
        MonoSingleton<ShopMng>.Instance.mShops[data.type].SetShopTxtLv(mData);
    }

}
}
