/*
 * Declares a panel for a diamonds invite screen and several dividend panels, each paired with an
 * empty data class deriving UIPanelData, plus further empty data classes that have no panel here.
 * Every panel follows one pattern. Serialized fields hold references to its buttons, images and
 * texts. OnInit stores the data passed in, or a new default instance, through the private mData
 * property, and ClearUIComponents drops all those references and the data. The public Data
 * property reads through mData, which keeps the base panel's mUIData and a typed private copy in
 * step when set, and creates a default instance on read when the copy is null.
 */
using Framework.Audio;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	/// <summary>
	/// Panel with close, invite, get, left and right buttons, a head image and three texts. Only
	/// OnInit and ClearUIComponents act on its state.
	/// </summary>
	public class UiDiamondsInvite : UIPanel
	{
		/// <summary>
		/// The panel's class name as a constant string, spelled exactly like the type name.
		/// </summary>
		public const string Name = "UiDiamondsInvite";
		#region UI绑定

		// 请通过编辑器Tools -> Code -> Generate All生成代码
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Button BtnInvite;
		[SerializeField]
		public Image HeadIcon;
		[SerializeField]
		public Text TxtLevel;
		[SerializeField]
		public Text TxtRewardDimNum;
		[SerializeField]
		public Button BtnGet;
		[SerializeField]
		public Button BtnLeft;
		[SerializeField]
		public Button BtnRight;
		[SerializeField]
		public Text TxtCurPage;

		#endregion

		#region Event

		/// <summary>
		/// Typed backing store for mData. It stays null until OnInit runs or Data is first read,
		/// and goes back to null in ClearUIComponents.
		/// </summary>
		private UiDiamondsInviteData mPrivateData = null;

		protected override void OnInit(IUIData uiData = null)
		{
			// The as-cast yields null both for a null argument and for data of another panel's
			// type, so either case falls back to a fresh default instance. For example, passing a
			// UiDividendMultiData here gives this panel an empty UiDiamondsInviteData rather than
			// an error.
			mData = uiData as UiDiamondsInviteData ?? new UiDiamondsInviteData();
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

		protected override void ClearUIComponents()
		{
			// Setting mData to null at the end clears both mUIData and mPrivateData through the
			// setter.
			BtnClose = null;
			BtnInvite = null;
			HeadIcon = null;
			TxtLevel = null;
			TxtRewardDimNum = null;
			BtnGet = null;
			BtnLeft = null;
			BtnRight = null;
			TxtCurPage = null;
			mData = null;
		}
		
        /// <summary>
        /// Never returns null, because mData creates a default instance when none is stored.
        /// </summary>
        public UiDiamondsInviteData Data
        {
            get
            {
                return mData;
            }
        }
		
		/// <summary>
		/// Setting writes the same object into the base panel's mUIData and into mPrivateData. The
		/// getter fills only mPrivateData, so after ClearUIComponents a Data read returns a new
		/// default instance while mUIData stays null until the next assignment.
		/// </summary>
		private UiDiamondsInviteData mData
		{
		    get
		    {
		        return mPrivateData ?? (mPrivateData = new UiDiamondsInviteData());
		    }
		    set
		    {
		        mUIData = value;
		        mPrivateData = value;
		    }
        }
        #endregion
	}
	/// <summary>
	/// Empty data classes that add no members to UIPanelData.
	/// </summary>
	public class UiDiamondWatchData : UIPanelData
	{
	}
	public class UiDividendGetLoseTipData : UIPanelData
	{
	}
	public class UiDividendGetMomentTipData : UIPanelData
	{
	}
	public class UiDividendGetPermanentData : UIPanelData
	{
	}
	public class UiDividendGetSucceedTipData : UIPanelData
	{
	}
	public class UiDividendHowGetData : UIPanelData
	{
	}
	public class UiDividendMultiData : UIPanelData
	{
	}
	/// <summary>
	/// Panel with a back button and three texts, following the same data pattern typed to
	/// UiDividendMultiData.
	/// </summary>
	public class UiDividendMulti : UIPanel
	{
		public const string Name = "UiDividendMulti";
		#region UI绑定

		// 请通过编辑器Tools -> Code -> Generate All生成代码
		[SerializeField]
		public Button BtnBack;
		[SerializeField]
		public Text TxtCurMulit;
		[SerializeField]
		public Text TxtCurScore;
		[SerializeField]
		public Text TxtTip;

		#endregion

		#region Event

		private UiDividendMultiData mPrivateData = null;

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or wrongly typed argument falls back to a new UiDividendMultiData.
			mData = uiData as UiDividendMultiData ?? new UiDividendMultiData();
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

		protected override void ClearUIComponents()
		{
			BtnBack = null;
			TxtCurMulit = null;
			TxtCurScore = null;
			TxtTip = null;
			// Null through the setter clears mUIData as well; a later Data read recreates a
			// default only in mPrivateData.
			mData = null;
		}
		
        public UiDividendMultiData Data
        {
            get
            {
                return mData;
            }
        }
		
		private UiDividendMultiData mData
		{
		    get
		    {
		        return mPrivateData ?? (mPrivateData = new UiDividendMultiData());
		    }
		    set
		    {
		        mUIData = value;
		        mPrivateData = value;
		    }
        }
        #endregion
	}
	public class UiDividendResolveData : UIPanelData
	{
	}
	/// <summary>
	/// Panel with close, add and OK buttons, one icon and three texts, typed to
	/// UiDividendResolveData.
	/// </summary>
	public class UiDividendResolve : UIPanel
	{
		public const string Name = "UiDividendResolve";
		#region UI绑定

		// 请通过编辑器Tools -> Code -> Generate All生成代码
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Image IconResolve;
		[SerializeField]
		public Button BtnAdd;
		[SerializeField]
		public Text TxtResolveNum;
		[SerializeField]
		public Text TxtGetDiamondNum;
		[SerializeField]
		public Text TxtResolveTip;
		[SerializeField]
		public Button BtnOk;

		#endregion

		#region Event

		private UiDividendResolveData mPrivateData = null;

		protected override void OnInit(IUIData uiData = null)
		{
			// Same fallback as the other panels: anything that is not a UiDividendResolveData
			// becomes a new default instance.
			mData = uiData as UiDividendResolveData ?? new UiDividendResolveData();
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

		protected override void ClearUIComponents()
		{
			BtnClose = null;
			IconResolve = null;
			BtnAdd = null;
			TxtResolveNum = null;
			TxtGetDiamondNum = null;
			TxtResolveTip = null;
			BtnOk = null;
			mData = null;
		}
		
        public UiDividendResolveData Data
        {
            get
            {
                return mData;
            }
        }
		
		/// <summary>
		/// Assigning keeps mUIData and mPrivateData pointing at the same object; reading never
		/// returns null.
		/// </summary>
		private UiDividendResolveData mData
		{
		    get
		    {
		        return mPrivateData ?? (mPrivateData = new UiDividendResolveData());
		    }
		    set
		    {
		        mUIData = value;
		        mPrivateData = value;
		    }
        }
        #endregion
	}
	public class UiDividendResolveSucceedTipData : UIPanelData
	{
	}
	/// <summary>
	/// Panel with close and OK buttons and two texts, typed to UiDividendResolveSucceedTipData.
	/// </summary>
	public class UiDividendResolveSucceedTip : UIPanel
	{
		public const string Name = "UiDividendResolveSucceedTip";
		#region UI绑定

		// 请通过编辑器Tools -> Code -> Generate All生成代码
		[SerializeField]
		public Button BtnClose;
		[SerializeField]
		public Text TxtResolveNum;
		[SerializeField]
		public Text TxtResolveTip;
		[SerializeField]
		public Button BtnOk;

		#endregion

		#region Event

		private UiDividendResolveSucceedTipData mPrivateData = null;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiDividendResolveSucceedTipData ?? new UiDividendResolveSucceedTipData();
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

		protected override void ClearUIComponents()
		{
			BtnClose = null;
			TxtResolveNum = null;
			TxtResolveTip = null;
			BtnOk = null;
			// Clears the base panel's mUIData along with the typed copy.
			mData = null;
		}
		
        public UiDividendResolveSucceedTipData Data
        {
            get
            {
                return mData;
            }
        }
		
		private UiDividendResolveSucceedTipData mData
		{
		    get
		    {
		        return mPrivateData ?? (mPrivateData = new UiDividendResolveSucceedTipData());
		    }
		    set
		    {
		        mUIData = value;
		        mPrivateData = value;
		    }
        }
        #endregion
	}
	public class UiDividendViewData : UIPanelData
	{
	}
	/// <summary>
	/// The largest panel here. Its fields cover a head image, dividend texts and images, six
	/// buttons Item01 to Item06, a compound button and a resolve section.
	/// </summary>
	public class UiDividendView : UIPanel
	{
		public const string Name = "UiDividendView";
		#region UI绑定

		// 请通过编辑器Tools -> Code -> Generate All生成代码
		[SerializeField]
		public Image HeadIcon;
		[SerializeField]
		public Text TxtTodayHeightDividend;
		[SerializeField]
		public Button MyDividend;
		[SerializeField]
		public Text TxtMyDividend;
		[SerializeField]
		public Image GetIcon;
		[SerializeField]
		public Image DividendTip;
		[SerializeField]
		public Button BtnDividendTip;
		[SerializeField]
		public Image DividendPermanent;
		[SerializeField]
		public Text TxtDividendPermanentCurMulit;
		[SerializeField]
		public Button BtnMulit;
		[SerializeField]
		public Text TxtDividendPermanentTime;
		[SerializeField]
		public Button BtnDividendPermanentTimeAdd;
		[SerializeField]
		public Text TxtDividendPermanentConsumeNum;
		[SerializeField]
		public Image DividendMoment;
		[SerializeField]
		public Text TxtDividentMomentTime;
		[SerializeField]
		public Image MySnack;
		[SerializeField]
		public Button Item01;
		[SerializeField]
		public Button Item02;
		[SerializeField]
		public Button Item03;
		[SerializeField]
		public Button Item04;
		[SerializeField]
		public Button Item05;
		[SerializeField]
		public Button Item06;
		[SerializeField]
		public Button BtnCompound;
		[SerializeField]
		public Image ResolveNode;
		[SerializeField]
		public Image ResolveIcon;
		[SerializeField]
		public Text TxtResolveType;
		[SerializeField]
		public Button BtnResolve;

		#endregion

		#region Event

		private UiDividendViewData mPrivateData = null;

		protected override void OnInit(IUIData uiData = null)
		{
			// A null or wrongly typed argument falls back to a new UiDividendViewData.
			mData = uiData as UiDividendViewData ?? new UiDividendViewData();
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

		/// <summary>
		/// Every serialized field above is nulled here. When a field is added or removed, keep this
		/// list matched so no widget reference is left behind after cleanup.
		/// </summary>
		protected override void ClearUIComponents()
		{
			HeadIcon = null;
			TxtTodayHeightDividend = null;
			MyDividend = null;
			TxtMyDividend = null;
			GetIcon = null;
			DividendTip = null;
			BtnDividendTip = null;
			DividendPermanent = null;
			TxtDividendPermanentCurMulit = null;
			BtnMulit = null;
			TxtDividendPermanentTime = null;
			BtnDividendPermanentTimeAdd = null;
			TxtDividendPermanentConsumeNum = null;
			DividendMoment = null;
			TxtDividentMomentTime = null;
			MySnack = null;
			Item01 = null;
			Item02 = null;
			Item03 = null;
			Item04 = null;
			Item05 = null;
			Item06 = null;
			BtnCompound = null;
			ResolveNode = null;
			ResolveIcon = null;
			TxtResolveType = null;
			BtnResolve = null;
			mData = null;
		}
		
        public UiDividendViewData Data
        {
            get
            {
                return mData;
            }
        }
		
		/// <summary>
		/// Same two-way sync as the other panels: setting updates mUIData and mPrivateData
		/// together, and reading creates a default if the copy is null.
		/// </summary>
		private UiDividendViewData mData
		{
		    get
		    {
		        return mPrivateData ?? (mPrivateData = new UiDividendViewData());
		    }
		    set
		    {
		        mUIData = value;
		        mPrivateData = value;
		    }
        }
        #endregion
	}
}
