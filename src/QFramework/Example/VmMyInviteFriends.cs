/*
 * Holds the state behind the invite share panel. Three share buttons pass the selected
 * background's thumb to GameMng.WxShareImg, each with a different mode value, and cancel hides the
 * panel. UpdateVm stores the share link and head image on ModelUser, replaces the background list
 * and hands it to the panel's paging scroll.
 */
using System.Collections.Generic;
using DG.Tweening;
using Loxodon.Framework.Binding.Builder;
using Loxodon.Framework.ViewModels;
using Loxodon.Framework.Observables;
using UnityEngine;
using Vector4 = UnityEngine.Vector4;

namespace QFramework.Example
{
	public class VmMyInviteFriends:VmBase
	{
		/// <summary>
		/// Starts at 0 and is not changed in this class; the share handlers index listBg with it,
		/// so listBg needs at least selectBgIndex + 1 entries before a share click.
		/// </summary>
		public int selectBgIndex;
		public List<DataBg> listBg=new List<DataBg>();
		public VmBtn BtnWeChat = new VmBtn();
		public VmBtn BtnFriend = new VmBtn();
		public VmBtn BtnPhoto = new VmBtn();
		public VmBtn BtnCancel = new VmBtn();

		public VmMyInviteFriends()
		{
			BtnWeChat.DelOnBtn = () =>
			{
				Debug.Log("微信好友");
				GameMng.Instance.WxShareImg(BtnWeChat, 0, listBg[selectBgIndex].thumb);
				BtnWeChat.Interactable.Value = true;
			};
			BtnFriend.DelOnBtn = () =>
			{
				Debug.Log("微信朋友圈");
				GameMng.Instance.WxShareImg(BtnFriend, 1, listBg[selectBgIndex].thumb);
				BtnFriend.Interactable.Value = true;
			};
			BtnPhoto.DelOnBtn = () =>
			{
				Debug.Log("本地图片");
				GameMng.Instance.WxShareImg(BtnPhoto,2, listBg[selectBgIndex].thumb);
				BtnPhoto.Interactable.Value = true;
			};
			BtnCancel.DelOnBtn = () =>
			{
				UIKit.HidePanel<UiMyInviteFriend>();
				BtnCancel.Interactable.Value = true;
			};
		}

		public void UpdateVm(InfoSelectBackground info)
		{
			ModelUser.Instance.MyShareLink = info.data.qr_path;
			ModelUser.Instance.UserHeadImg = info.data.head_img;
			listBg = info.data.background;
			var panel=UIKit.GetPanel<UiMyInviteFriend>();
			panel.pagingScroll.enabled = true;
			panel.pagingScroll.SetInvitePic(listBg);
		}
	}
}
