/*
 * Friendship ranking panel whose only binding links BtnClose clicks to
 * VmFriendShipRank.BtnClose.OnBtn. OnInit builds that binding against the view model from
 * VmCenter, and OnClose calls the view model's InitPageValue.
 */
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiFriendShipRank : UIPanel
	{
		public Button BtnClose;
		
		public const string Name = "UiFriendShipRank";
		private UiFriendShipRankData mPrivateData;
		protected override void ProcessMsg (int eventId, QMsg msg)
		{
		}
		Loxodon.Framework.Binding.Builder.BindingSet<UiFriendShipRank, VmFriendShipRank> bindingSet;
		protected override void OnInit (IUIData uiData=null)
		{
			mData = uiData as UiFriendShipRankData ?? new UiFriendShipRankData ();
			
			this.bindingSet = Loxodon.Framework.Binding.BehaviourBindingExtension.CreateBindingSet<UiFriendShipRank, VmFriendShipRank>(this,VmCenter.GetVm<VmFriendShipRank>());
			this.bindingSet.Bind(this.BtnClose).For(v => v.onClick).To(vm=>vm.BtnClose.OnBtn);
			this.bindingSet.Build();
		}
		protected override void OnOpen (IUIData uiData=null)
		{
		}
		protected override void OnShow ()
		{
		}
		
		protected override void OnHide ()
		{
		}
		
		protected override void OnClose ()
		{
			VmCenter.GetVm<VmFriendShipRank>().InitPageValue();
		}
		protected override void ClearUIComponents ()
		{
			mData = null;
		}
		
		public UiFriendShipRankData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiFriendShipRankData mData
		{
			get
			{
				// Lazily creates an empty data object, so Data is never null, even after
				// ClearUIComponents.
				return mPrivateData ?? (mPrivateData = new UiFriendShipRankData());
			}
			set
			{
				// Kept in step with the base mUIData field.
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
