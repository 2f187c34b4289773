/*
 * View model for the leaflet panel. ShowPublicityView pushes the panel, then sets the tip text and
 * the watch-button state from DataMng. BtnWatch exchanges a rewarded ad for more leaflets and
 * counts down the daily watch allowance stored in LeafletIndex.watchs_num.
 */
using Loxodon.Framework.Commands;
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
	// 代码生成器不会再次生成
	public class VmPublicityView : VmTimer
	{
		public VmBtn BtnClose = new VmBtn();
        public VmBtn BtnWatch = new VmBtn();
        public VmString TxtFlyerNum = new VmString();
        public VmString TxtRetime = new VmString();
        public VmString TxtAddWatchNum = new VmString();
        public VmString TxtLeftWatchNum = new VmString();
        public VmString TxtTips = new VmString();
        public VmBool ShowTomorrow = new VmBool(false);
        public VmInt AddTime = new VmInt(0);

        public VmPublicityView()
		{
            BtnClose.DelOnBtn = () =>
            {
                BtnClose.SetEnable();
                BlackBg.Pop();
                CL.MonoSingleton<CL.AudioManager>.Instance.StopOutsideEffect(CL.AudioManager.AudioType.EffectOutside, 0.2f);
            };
            BtnWatch.DelOnBtn = () =>
            {
                // The handler has three exits, checked in order. If the user still holds leaflets,
                // it only shows a toast. If the allowance is used up, it disables the button and
                // shows the tomorrow marker. Otherwise it shows a rewarded ad.
                if (DataMng.mUserData.Leaflet > 0)
                {
                    BtnWatch.SetEnable();
                    Singleton<UiCenter>.Instance.ShowToast("还有可发放的传单");
                    return;
                }
                if (MonoSingleton<DataMng>.Instance.LeafletIndex.watchs_num <= 0)
                {
                    Singleton<UiCenter>.Instance.ShowToast("此广告位，今日次数已到上限");
                    BtnWatch.SetEnable(false);
                    ShowTomorrow.Value = true;
                    return;
                }
                // In the callback, a watchs_num of 1 drops to 0 and the button is disabled. Then
                // video_add_leaflet leaflets are added, and WebCenter.ReqLeafletAdd receives the
                // button and the callback id.
                Singleton<AdsMgr>.Instance.ShowAdsForReward(17, (id) =>
                {
                    Singleton<UiCenter>.Instance.ShowToast("传单已补满");
                    MonoSingleton<DataMng>.Instance.LeafletIndex.watchs_num--;
                    if (MonoSingleton<DataMng>.Instance.LeafletIndex.watchs_num <= 0)
                    {
                        MonoSingleton<DataMng>.Instance.LeafletIndex.watchs_num = 0;
                        BtnWatch.SetEnable(false);
                    }
                    MonoSingleton<DataMng>.Instance.AddLeaflet(MonoSingleton<DataMng>.Instance.LeafletIndex.video_add_leaflet, true);
                    WebCenter.ReqLeafletAdd(BtnWatch, id);
                }, BtnWatch);
            };
        }
        public void ShowPublicityView(IBtn btn)
        {
            BlackBg.Push<UiPublicityView>();
            CL.MonoSingleton<CL.AudioManager>.Instance.PlayOutsideEffect(CL.AudioManager.AudioType.EffectOutside, 0.2f);
            // With leaflet_double 2, the tip ends in X2.
            TxtTips.Value = "通过传单来的顾客金币收益 " + string.Format("X{0}", MonoSingleton<DataMng>.Instance.HomeIndex.data.leaflet.leaflet_double);
            // A negative allowance is clamped to 0. Any value at or below 0 disables the watch
            // button and shows the tomorrow marker; otherwise the button is enabled and the marker
            // is hidden.
            if (MonoSingleton<DataMng>.Instance.LeafletIndex.watchs_num<= 0)
            {
                MonoSingleton<DataMng>.Instance.LeafletIndex.watchs_num = 0;
                BtnWatch.SetEnable(false);
                ShowTomorrow.Value = true;
            }
            else
            {
                BtnWatch.SetEnable();
                ShowTomorrow.Value = false;
            }
        }
		public override void DelOnTimer()
        {
            // The override adds nothing beyond the base timer handling.
            base.DelOnTimer();
        }
	}
}
