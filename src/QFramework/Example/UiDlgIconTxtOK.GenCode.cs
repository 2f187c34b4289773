/*
 * Provides a dialog with a title, icon, text and OK button, pushed through BlackBg; its close
 * button behaves differently once OK has been pressed.
 */
using LitJson;
using QFramework;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class VmDlgIconTxtOK:VmBase 
	{
		 public  VmString TxtNum=new VmString();
		public VmString TxtTitle=new VmString();//对应文本
		public VmString TxtBtn=new VmString();//对应文本
		public VmString Icon=new VmString();//对应Image
		public VmBtn BtnClose =new VmBtn();//对应btn
		public VmBtn BtnOK =new VmBtn();//对应btn
		public VmBool GoIcon=new VmBool();//对应隐藏
		
		/// <summary>
		/// Reset on each show and set by OK. While it is false, Close re-enables its button and
		/// pops the dialog itself. Once it is true, Close calls the caller's DelClose instead.
		/// </summary>
		bool hasEnter=false;
		public void ShowDlgIconTxtOK(string title, string icon, string content, string txtbtn, System.Action<IBtn> DelOK, System.Action<IBtn> DelClose)
		{
			hasEnter = false;
			BlackBg.Push<UiDlgIconTxtOK>(UILevel.PopUI, null, UILevel.PopUI);
			TxtTitle.Value = title;
			TxtNum.Value = content;
			TxtBtn.Value = txtbtn;
			Icon.Value = icon;
			// The icon object is shown only when an icon name is given.
			GoIcon.Value = icon.IsNotNullAndEmpty();
			BtnOK.DelOnBtn=()=>
			{
				hasEnter = true;
				DelOK(BtnOK);
			};
			
			BtnClose.DelOnBtn=()=>
			{
				if(hasEnter)
				{
					DelClose(BtnClose);
				}	
				else
					{
						BtnClose.SetEnable(true);
						BlackBg.Pop();
					}
			};
		}
	}
	public class UiDlgIconTxtOKData : UIPanelData
	{
	}
}
