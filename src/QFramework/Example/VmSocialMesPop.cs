/*
 * View model for the social-info popup. Close stores a per-user daily marker in PlayerPrefs and
 * pops the popup. Save rejects input when both ids are empty; otherwise it pops the popup and
 * sends both ids to the server.
 */
using UnityEngine;
using System;

namespace QFramework.Example
{
	public class VmSocialMesPop : VmBase
	{
		public VmString TxtWeChatId = new VmString();
		public VmString TxtQqId = new VmString();
		public VmBtn BtnSave = new VmBtn();
		public VmBtn BtnClose = new VmBtn();

		public VmSocialMesPop()
		{
			BtnClose.DelOnBtn = () =>
			{
				// The stored value is the user id followed by today's short date string.
				PlayerPrefs.SetString("SocialMes",( DataMng.UserID + System.DateTime.Now.ToShortDateString()));
				BlackBg.Pop();
			};
			BtnSave.DelOnBtn = () =>
			{
				// Rejects only when both ids are empty; one filled id is enough to save.
				if (TxtWeChatId.Value.IsNullOrEmpty() && TxtQqId.Value.IsNullOrEmpty())
				{
					UiCenter.Instance.ShowToast( "社交信息不能保存为空");
					// Makes Save pressable again before returning, so the user can retry.
					BtnSave.Interactable.Value = true;
					return;
	            }			
				BlackBg.Pop();
				WebCenter.Instance.AsyncSetSocialInfo(BtnSave, TxtWeChatId.Value, TxtQqId.Value);
			};
		}

		public void UpdateVm()
		{
			BtnSave.Interactable.Value = true;
		}
	}
}
