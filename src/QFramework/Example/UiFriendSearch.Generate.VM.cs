/*
 * Holds the friend-search page state and its search action. The action either filters the
 * first-tier invite list locally or sends a remote search request through UiCenter.
 */
using Loxodon.Framework.Observables; 
using System;
using System.Collections.Generic;
using CL;
using UnityEngine;

namespace QFramework.Example
{
	public class VmFriendSearch : VmPage
	{
		public bool IsLocal;

		public VmString InputPlaceholder = new VmString();//输入框的占位文本

		public VmString TxtSearch = new VmString();//搜索输入框

		public VmBtn BtnSearch = new VmBtn();//搜索按钮

		public VmList mList = new VmList();
		public List<ItemFriendMyInviteData> mFriSearchData = new List<ItemFriendMyInviteData>();
		public VmString TxtSearched = new VmString(); 
		public VmFriendSearch()
		{
			
			BtnSearch.DelOnBtn = () =>
			{
				// Empty input, or a missing or zero friendship total, ends the search with a
				// toast.
				if (TxtSearch.Value.IsNullOrEmpty())
				{
					UiCenter.Instance.ShowToast("请输入好友ID");
					return;
				}

				if (DataMng.mFriendShip.data == null || DataMng.mFriendShip.data.friends_total <= 0 )
				{
					UiCenter.Instance.ShowToast("抱歉！暂无数据。");
					return;
				}

				Debug.Log($"搜索{TxtSearch.Value}");
				// When the first-tier list holds fewer than size entries, matches are found
				// locally: each entry whose invite_code contains the input is kept. For example,
				// input 12 matches code 51230. Otherwise the request is sent only if the input
				// differs from TxtSearched.
				if (DataMng.mFriendMyInvite1.data.list.Count < size)
				{
					////从第一邀请人列表筛选出符合搜索条件的好友元素
					mFriSearchData.Clear();
					for (int i = 0; i < DataMng.mFriendMyInvite1.data.list.Count; i++)
					{
						if (DataMng.mFriendMyInvite1.data.list[i].invite_code.Contains(TxtSearch.Value))
						{
							mFriSearchData.Add(DataMng.mFriendMyInvite1.data.list[i]);
						}
					}

					IsLocal = true;
					UiCenter.Instance.ReqSearchFriend();
				}
				else
				{
					if (TxtSearched.Value != TxtSearch.Value)//不能搜索本次搜索之内的
					{
						IsLocal = false;
						UiCenter.Instance.ReqSearchFriend();
					}
				}
			};
		}
		public void UpdateVm()
		{
			mList.Value = null;
			InputPlaceholder.Value = "请输入好友ID";
			TxtSearch.Value = "";
		}
	}
}
