/*
 * View-model behind UiBoothUpStar. The constructor wires the close button to hide the panel.
 * ShowBoothUpStar opens the panel, advances the booth data, fills the star images and texts,
 * updates VmBoothUpLevel and stores and saves the result.
 */
using Loxodon.Framework.ViewModels;

namespace QFramework.Example
{
    public class VmBoothUpStar : VmBase
    {
        public VmBtn BtnClose = new VmBtn();
        public VmString UrlStar01 = new VmString();
        public VmString UrlStar02 = new VmString();
        public VmString UrlStar03 = new VmString();
        public VmString UrlStar04 = new VmString();
        public VmString UrlStar05 = new VmString();
        public VmString Icon = new VmString();
        public VmString TxtStar = new VmString();
        public VmString TxtPrice = new VmString();
        public VmString TxtPeopelNum = new VmString();
        public VmString TxtSpeed = new VmString();
        
        public VmBoothUpStar()
        {
            BtnClose.DelOnBtn = () =>
            {
                // Re-enables the button so it is clickable when the panel shows again.
                BtnClose.SetEnable(true);
                UIKit.HidePanel<UiBoothUpStar>();
            };
        }

        public void ShowBoothUpStar(DataBooth data)
        {
            UIKit.OpenPanel<UiBoothUpStar>(UILevel.PopUI);
            // Moves the panel to the front of its siblings.
            UIKit.GetPanel<UiBoothUpStar>().transform.SetAsLastSibling();
            // data is passed by ref, so everything below uses the updated booth.
            MonoSingleton<DataMng>.Instance.GetNextLvDataBooth2( ref data);
            // For star_level 3, stars one to three get "pingfen01" and four and five get
            // "pingfen02".
            UrlStar01.Value = data.star_level >= 1?"pingfen01" : "pingfen02";
            UrlStar02.Value = data.star_level >= 2?"pingfen01" : "pingfen02";
            UrlStar03.Value = data.star_level >= 3?"pingfen01" : "pingfen02";
            UrlStar04.Value = data.star_level >= 4?"pingfen01" : "pingfen02";
            UrlStar05.Value = data.star_level >= 5?"pingfen01" : "pingfen02";
            TxtStar.Value = $"星级：{data.star_level}";
            Icon.Value = VmBoothUpLevel.UrlIcon[data.type];
            TxtPrice.Value = data.selling_price.ToString();
            TxtPeopelNum.Value = data.reception.ToString();
            TxtSpeed.Value = data.cooking_seconds.ToString();
            VmCenter.GetVm<VmBoothUpLevel>().UpdateVm(data);
            
            // data.type indexes both the icon table and the user's booth list.
            MonoSingleton<DataMng>.Instance.mUserInfo.boothList[data.type] = data;
            CL.DataBase.Save(MonoSingleton<DataMng>.Instance.mUserInfo);
        }
    }
}
