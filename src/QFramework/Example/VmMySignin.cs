/*
 * Holds the values a sign-in view binds to and fills them from an InfoSignIn response in UpdateVm,
 * which also publishes sign-in flags to DataMng.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	// Generate Id:10efa06d-4111-40ed-9ab1-8cf7e86754c5
	public partial class VmMySignin : VmBase
	{
		private CallBack callBack;
		public VmString TxtSignNum = new VmString();
		public VmString TxtSignintask = new VmString();
		public VmString TxtProgress = new VmString();
		public VmFloat ProgressSignin = new VmFloat();
		public VmBtn BtnSigninDetail = new VmBtn();
		public VmList mList = new VmList();
		public VmMySignin()
		{
			// Until UpdateVm has run, callBack is null and a click only logs.
			BtnSigninDetail.DelOnBtn = () =>
			{
				Debug.Log("打卡规则");
				if (callBack != null)
				{
					callBack();
				}
			};
		}

		#region 扩展代码区

		public void UpdateVm(InfoSignIn info)
		{
			TxtSignNum.Value = string.Format("{0}天", info.data.days);
		
			// Shows progress capped at need_count: ads_count 5 with need_count 3 reads 3/3.
			TxtProgress.Value = string.Format("{0}/{1}", info.data.ads_count < info.data.need_count ? info.data.ads_count : info.data.need_count, info.data.need_count);
		
			// Not capped: 5 of 3 gives about 1.67, and because this is float division a need_count
			// of 0 yields infinity or NaN instead of throwing.
			ProgressSignin.Value = (float)info.data.ads_count / (float)info.data.need_count;
		
			// Each update replaces the click handler, so the rules dialog shows the latest
			// rule_str and pops BlackBg on confirm.
			callBack = () =>
			{
				VmCenter.GetVm<VmTxtTip>().InitTxtTip(info.data.rule_str, "签到规则",
						new CallBack(() =>
						{
							BlackBg.Pop();
						}), false, "确认");

			};
			TxtSignintask.Value =  info.data.desc_str;
			Debug.Log(info.data.ads_count+">>>>>>>>>>>>");
			mList.SetListItem<ItemSignIn, VmItemSignin>(info.data.list);
			MonoSingleton<DataMng>.Instance.FIsSign = info.data.ads_count < info.data.need_count ? true : false;
			// Always the opposite of FIsSign, set from the same comparison.
			MonoSingleton<DataMng>.Instance.FIsSignSucc = info.data.ads_count >= info.data.need_count ? true : false;
		}

		#endregion
	}
}
