/*
 * A panel whose only binding ties the SpriteAuth loader's sprite name to the shared VmWxAuth. The
 * binding is built once in OnInit, and the lifecycle hooks do nothing.
 */
using System;
using CL;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using UnityEngine;
using UnityEngine.UI;
using QFramework;

namespace QFramework.Example
{
public class UiWxAuth : UIPanel
{
	public const string Name = "UiWxAuth";
	[SerializeField]
	public Text TxtTitle;
	[SerializeField]
	public Text TxtTip;

	public AsyncSpriteLoader SpriteAuth;
	
	private UiWxAuthData mPrivateData = null;
	
	BindingSet<UiWxAuth, VmWxAuth> bsAuth;

	protected override void ProcessMsg(int eventId, QMsg msg)
	{
		throw new NotImplementedException();
	}
	
	protected override void OnInit(IUIData uiData = null)
	{
		// Null uiData, or data of another type, is replaced by default data.
		mData = uiData as UiWxAuthData ?? new UiWxAuthData();
		bsAuth = this.CreateBindingSet(VmCenter.GetVm<VmWxAuth>());
		bsAuth.Bind(SpriteAuth).For(v => v.SpriteName).To(vm => vm.SpriteAuth.Value);
		
		bsAuth.Build();
	}
	
	protected override void OnOpen(IUIData uiData = null)
	{
	}
	
	protected override void OnShow()
	{
	}
	
	protected override void OnHide()
	{
	}
	
	protected override void OnClose()
	{
	}
	
	public UiWxAuthData Data
	{
		get
		{
			return mData;
		}
	}
	
	/// <summary>
	/// A read lazily creates default data, and a write keeps the base mUIData and the private field
	/// on the same object.
	/// </summary>
	UiWxAuthData mData
	{
		get
		{
			return mPrivateData ?? (mPrivateData = new UiWxAuthData());
		}
		set
		{
			mUIData = value;
			mPrivateData = value;
		}
	}

	/// <summary>
	/// Setting mData to null clears both backing fields, so the next read creates new default data.
	/// </summary>
	protected override void ClearUIComponents()
	{			
		TxtTitle = null;
		
		TxtTip = null;
		
		mData = null;
	}
}
}
