using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Sirenix.OdinInspector; 
using CL;
using Loxodon.Framework.Binding;
namespace QFramework.Example
{
	public class UiHomeAnimData : UIPanelData
	{
	}

	public class UiHomeAnim : UIPanel
	{
		public const string Name = "UiHomeAnim";
		
		public DragonBones.UnityArmatureComponent Coin;
		public DragonBones.UnityArmatureComponent Diamond;
		public DragonBones.UnityArmatureComponent Prosperity;
		
		private long mNumCoin;
		private long mNumDiamond;
		private long mNumProsperity;
		public int TypeJewel;
		
		private Loxodon.Framework.Binding.Builder.BindingSet<UiHomeAnim, VmHomeAnim> bindingSet;
		
		private int TypeMustClose;
		
		private DragonBones.ListenerDelegate<DragonBones.EventObject> dbCoin;
		private DragonBones.ListenerDelegate<DragonBones.EventObject> dbDiamond;
		private DragonBones.ListenerDelegate<DragonBones.EventObject> dbProsperity;
		
		private UiHomeAnimData mPrivateData = null;
		
		protected override void OnInit(IUIData uiData)
		{
			mData = uiData as UiHomeAnimData ?? new UiHomeAnimData();
			dbCoin = OnCoinAnimationEventHand;
			dbDiamond = OnDiamondAnimationEventHand;
			dbProsperity = OnProsperityAnimationEventHand;
			
			this.bindingSet = this.CreateBindingSet<UiHomeAnim, VmHomeAnim>(VmCenter.GetVm<VmHomeAnim>());
			this.bindingSet.Build();
		}
		
		public void MoveCoin(long num, int type = 0)
		{
			TypeMustClose = type;
			mNumCoin = num;
			Coin.gameObject.SetActive(true);
			Coin.AddEventListener("complete", dbCoin);
			Coin.animation.Play("zd", 1);
			CL.AudioManager.Instance.PlaySound(CL.AudioManager.AudioType.GetMuchCoin, 1f, false);
		}
		
		public void MoveDiamond(long num, int type = 0, int typejewel = 0)
		{
			TypeMustClose = type;
			mNumDiamond = num;
			TypeJewel = typejewel;
			Diamond.gameObject.SetActive(true);
			Diamond.AddEventListener("complete", dbDiamond);
			Diamond.animation.Play("zd", 1);
			CL.AudioManager.Instance.PlaySound(CL.AudioManager.AudioType.GetDiamond, 1f, false);
		}
		
		public void MoveProsperity(long num, int type = 0)
		{
			TypeMustClose = type;
			mNumProsperity = num;
			Prosperity.gameObject.SetActive(true);
			Prosperity.AddEventListener("complete", dbProsperity);
			Prosperity.animation.Play("zd", 1);
			CL.AudioManager.Instance.PlaySound(CL.AudioManager.AudioType.GetProsperity, 1f, false);
		}
		
		void OnCoinAnimationEventHand(string type, DragonBones.EventObject obj)
		{
			Coin.gameObject.SetActive(false);
			UIKit.HidePanel<UiHomeAnim>();
			DataMng.IsJumpCoinNumber = true;
			DataMng.Instance.AddCoin(mNumCoin);
			if (TypeMustClose > 0)
			{
				AdsMgr.Instance.ShowMustClose(TypeMustClose);
			}
		}
		
		void OnDiamondAnimationEventHand(string type, DragonBones.EventObject obj)
		{
			Diamond.gameObject.SetActive(false);
			UIKit.HidePanel<UiHomeAnim>();
			DataMng.mUserData.AddJewel(mNumDiamond, TypeJewel);
			if (TypeMustClose > 0)
			{
				AdsMgr.Instance.ShowMustClose(TypeMustClose);
			}
		}
		
		void OnProsperityAnimationEventHand(string type, DragonBones.EventObject obj)
		{
			Prosperity.gameObject.SetActive(false);
			UIKit.HidePanel<UiHomeAnim>();
			DataMng.Instance.AddProsperity(mNumProsperity);
			if (TypeMustClose > 0)
			{
				AdsMgr.Instance.ShowMustClose(TypeMustClose);
			}
		}
		
		protected override void OnOpen(IUIData uiData)
		{
			Coin.transform.PositionX(UIKit.GetPanel<UiNewGameMain>().CoinNode.transform.TransformPoint(Vector3.zero).x);
			Coin.transform.PositionY(UIKit.GetPanel<UiNewGameMain>().CoinNode.transform.TransformPoint(Vector3.zero).y);
			Diamond.transform.PositionX(UIKit.GetPanel<UiNewGameMain>().DiamondNode.transform.TransformPoint(Vector3.zero).x);
			Diamond.transform.PositionY(UIKit.GetPanel<UiNewGameMain>().DiamondNode.transform.TransformPoint(Vector3.zero).y);
			Prosperity.transform.PositionX(UIKit.GetPanel<UiNewGameMain>().PrograssNode.transform.TransformPoint(Vector3.zero).x);
			Prosperity.transform.PositionY(UIKit.GetPanel<UiNewGameMain>().PrograssNode.transform.TransformPoint(Vector3.zero).y);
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
			mData = null;
		}
		
		public UiHomeAnimData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiHomeAnimData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiHomeAnimData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
}
