/*
 * View model for the social management panel, holding the visibility toggle state. On hide it
 * reports that state to the server only if it differs from the stored value.
 */
using UnityEngine;

namespace QFramework.Example
{
	public class VmSocialMgr : VmBase
	{
		public VmBtn BtnSocialSetting = new VmBtn();
		public VmBool BAgree = new VmBool();
		public VmSocialMgr()
		{
			// Reads the visibility flag once at construction; 1 means visible, so the toggle is
			// on.
			BAgree.Value = (DataMng.mInfoUser.data.is_visible == 1);
			BtnSocialSetting.DelOnBtn = () =>
			{
				Debug.Log("社交信息界面.");
				Navigation.Push<UiSocialMes>(UILevel.PopUI, null);
				VmCenter.GetVm<VmSocialMes>().UpdateVm();
				BtnSocialSetting.Interactable.Value = true;
			};
		}

		public void HideSocialMng()
		{
			// Compares against ModelUser's SocialInfo and resends the current WeChat and QQ
			// accounts unchanged alongside the new 1 or 0 flag.
			if (BAgree.Value != (MonoSingleton<ModelUser>.Instance.SocialInfo.is_visible == 1))
			{
				WebCenter.Instance.AsyncSetSocialMng(
					DataMng.mInfoUser.data.wx_account,
					DataMng.mInfoUser.data.qq_account,
					BAgree.Value ? 1 : 0
					);
			}
		}
	}
}
