/*
 * Runs an exploration card-draw screen. The panel binds its level text, reward counters, buttons
 * and card list to a view model, and plays DragonBones armature animations for reward pickups, the
 * bomb, the walking figure and the level ball. OnInit creates the animation-complete delegates and
 * builds the bindings. On a level-1 open the panel hides the reward armatures and records each
 * card's position and scale, which ShowIn later restores. Animation and tween completion callbacks
 * move the shared PdRiskSelOne and PdRiskSelAfter StepCur counters forward. Opening sends
 * EventIsInHome false and hiding sends it true.
 */
using System.Collections.Generic;
using CL;
using DG.Tweening;
using DragonBones;
using Loxodon.Framework.Binding;
using Loxodon.Framework.Binding.Builder;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

namespace QFramework.Example
{
	// Generate Id:fd8fe6c5-9c1d-4306-8026-012487a78741
	public class UiExlporeDrawView : UIPanel
	{
		
		public DragonBones.UnityArmatureComponent Ball;
		
		
		public DragonBones.UnityArmatureComponent Coin;
		
		public DragonBones.UnityArmatureComponent Diamond;
		
		public DragonBones.UnityArmatureComponent Prosperity;
		
		public DragonBones.UnityArmatureComponent Bomb;
		
		public DragonBones.UnityArmatureComponent Man;
		
		public CUiList mList;

		/// <summary>
		/// Card world positions recorded on a level-1 open, in mList.mListItem order; ShowIn reads
		/// mListPos[i] for each item, so it needs at least as many entries as there are cards.
		/// </summary>
		public List<Vector3> mListPos = new List<Vector3>();

		public List<Vector3> mListScale = new List<Vector3>();
		
		#region 容器绑定表
		
		private BindingSet<UiExlporeDrawView, VmExlporeDrawView> bsExlporeDrawView;

		/// <summary>
		/// Each delegate is created once in OnInit, so every AddEventListener call hands
		/// DragonBones the same instance.
		/// </summary>
		private DragonBones.ListenerDelegate<EventObject> dbDelCoin;
		private DragonBones.ListenerDelegate<EventObject> dbDelDiamond;
		private DragonBones.ListenerDelegate<EventObject> dbDelProsperity;
		private DragonBones.ListenerDelegate<EventObject> dbDelBomb;
		private DragonBones.ListenerDelegate<EventObject> dbDelMan;
		#endregion
		
		
		public const string Name = "UiExlporeDrawView";
		
		[SerializeField] public Button BtnHelp;
		[SerializeField] public Text TxtCurLevel;
		[SerializeField] public Button BtnBack;
		[SerializeField] public Text TxtRewardCoinNum;
		[SerializeField] public Text TxtRewardDiamondNum;
		[SerializeField] public Text TxtRewardProsperityNum;
		[SerializeField] public Button BtnGetReward;
		
		
		private UiExlporeDrawViewData mPrivateData = null;
		
		protected override void OnInit(IUIData uiData = null)
		{
			// If uiData is null or of another type, a fresh data object is used; the mData setter
			// also stores it in mUIData.
			mData = uiData as UiExlporeDrawViewData ?? new UiExlporeDrawViewData();
			dbDelCoin = OnCoinAnimationEventHandler;
			dbDelDiamond = OnDiamondAnimationEventHandler;
			dbDelProsperity = OnProsperityAnimationEventHandler;
			dbDelBomb = OnDelBomb;
			dbDelMan = OnManAnimationEventHandler;
			UiBinging();
		}
		
		protected override void OnOpen(IUIData uiData = null)
		{
			// Only level 1 resets the armatures and records card layout, so ShowIn relies on a
			// level-1 open having happened first.
			if (DataMng.Instance.mExlporeLvCur == 1)
			{
				Coin.gameObject.SetActive(false);
				Diamond.gameObject.SetActive(false);
				Prosperity.gameObject.SetActive(false);
				Bomb.gameObject.SetActive(false);
				BtnBack.gameObject.SetActive(true);
				foreach (var VARIABLE in mList.mListItem)
				{
					mListPos.Add(VARIABLE.transform.position);
				}
				
				foreach (var VARIABLE in mList.mListItem)
				{
					mListScale.Add(VARIABLE.transform.localScale);
				}

				// Holds the ball on frame 0 of clip "1-2"; ShowIn later plays the next "n-(n+1)"
				// clip from there.
				Ball.animation.GotoAndStopByFrame("1-2",0);
				
				Man.animation.Play("idle");
				
			}
			TypeEventSystem.Send(new EventIsInHome
			{
				InHome = false
			});
		}

		protected override void OnShow()
		{
			
			
		}

		protected override void OnHide()
		{
			AudioManager.Instance.StopOutsideEffect(AudioManager.AudioType.BgmExplore,0);
			TypeEventSystem.Send(new EventIsInHome
			{
				InHome = true
			});
		}
		protected override void OnClose()
		{
			
		}

		#region 绑定

		private void UiBinging()
		{
			#region UI组件绑定

		// The view model comes from VmCenter. Button clicks route to each VmBtn's OnBtn, and
		// interactable state and BtnBack visibility follow view model values; Build is called
		// last, after every Bind.
		bsExlporeDrawView = this.CreateBindingSet<UiExlporeDrawView, VmExlporeDrawView>(VmCenter.GetVm<VmExlporeDrawView>());
		bsExlporeDrawView.Bind(mList).For(v => v.ListVm).To(vm => vm.mList.Value);
		bsExlporeDrawView.Bind(TxtCurLevel).For(v=>v.text).To(vm=>vm.TxtCurLevel.Value);
		bsExlporeDrawView.Bind(TxtRewardCoinNum).For(v=>v.text).To(vm=>vm.TxtRewardCoinNum.Value);
		bsExlporeDrawView.Bind(TxtRewardDiamondNum).For(v=>v.text).To(vm=>vm.TxtRewardDiamondNum.Value);
		bsExlporeDrawView.Bind(TxtRewardProsperityNum).For(v=>v.text).To(vm=>vm.TxtRewardProsperityNum.Value);
		bsExlporeDrawView.Bind(BtnBack).For(v => v.onClick).To(vm => vm.BtnBack.OnBtn);
		bsExlporeDrawView.Bind(BtnBack.gameObject).For(v=>v.activeSelf).To(vm=>vm.ShowBtnBack.Value);
		bsExlporeDrawView.Bind(BtnGetReward).For(v=>v.onClick).To(vm=>vm.BtnGetReward.OnBtn);
		bsExlporeDrawView.Bind(BtnGetReward).For(v=>v.interactable).To(vm=>vm.BtnGetReward.Interactable.Value);
		bsExlporeDrawView.Bind(BtnHelp).For(v=>v.onClick).To(vm=>vm.BtnHelp.OnBtn);
		bsExlporeDrawView.Bind(BtnHelp).For(v=>v.interactable).To(vm=>vm.BtnHelp.Interactable.Value);
		bsExlporeDrawView.Build();
		#endregion
		

		}
		#endregion

		/// <summary>
		/// Plays clip "zd"+index once (index 2 gives "zd2"); the complete listener then hides the
		/// coin, sets PdRiskSelOne.StepCur to 4 and refreshes the coin text.
		/// </summary>
		public void MoveCoin(int index)
		{
			Coin.gameObject.SetActive(true);
			Coin.AddEventListener("complete",dbDelCoin);
			Coin.animation.Play("zd"+index, 1);

			AudioManager.Instance.PlaySound(AudioManager.AudioType.GetMuchCoin);
		}
		public void MoveDiamond(int index)
		{
			Diamond.gameObject.SetActive(true);
			Diamond.AddEventListener("complete",dbDelDiamond);
			Diamond.animation.Play("zd"+index, 1);
			
			AudioManager.Instance.PlaySound(AudioManager.AudioType.GetDiamond);
		}
		public void MoveProsperity(int index)
		{
			Prosperity.gameObject.SetActive(true);
			Prosperity.AddEventListener("complete",dbDelProsperity);
			Prosperity.animation.Play("zd"+index, 1);
			AudioManager.Instance.PlaySound(AudioManager.AudioType.GetProsperity);
		}
		

		/// <summary>
		/// Moves the bomb's parent to the chosen card's position before showing it, so the
		/// explosion plays over that card.
		/// </summary>
		public void MoveBomb(VmItemExporeCard card)
		{
			Bomb.transform.parent.position = card.mVec3Pos.Value;
			
			Bomb.gameObject.SetActive(true);
			Bomb.AddEventListener("complete",dbDelBomb);
			Bomb.animation.Play("2", 1);
			AudioManager.Instance.PlaySound(AudioManager.AudioType.CardDrawBomb);
		}
		
		
		void OnCoinAnimationEventHandler(string type, EventObject obj)
		{
			Coin.gameObject.SetActive(false);
			PdRiskSelOne.StepCur = 4;
			Debug.Log("Complete");
			// Uses the same CoinRate formatting as VmExlporeDrawView.UpdateVm, so both sources
			// write matching text.
			TxtRewardCoinNum.text ="X" + DataMng.Instance.CoinRate(DataMng.Instance.mExlporeCoin);
		}
		
		void OnDiamondAnimationEventHandler(string type, EventObject obj)
		{
			Diamond.gameObject.SetActive(false);
			PdRiskSelOne.StepCur = 4;
			Debug.Log("Complete");
			TxtRewardDiamondNum.text = $"X{DataMng.Instance.mExlporeDiamond}";
		}
		
		
		void OnProsperityAnimationEventHandler(string type, EventObject obj)
		{
			Prosperity.gameObject.SetActive(false);
			PdRiskSelOne.StepCur = 4;
			Debug.Log("Complete");
			TxtRewardProsperityNum.text = $"X{DataMng.Instance.mExlporeProsperity}";
		}

		/// <summary>
		/// A bomb completion sets step 5, while the reward completions set step 4.
		/// </summary>
		void OnDelBomb(string type, EventObject obj)
		{
			PdRiskSelOne.StepCur = 5;
			Bomb.gameObject.SetActive(false);
		}

		void OnManAnimationEventHandler(string type, EventObject obj)
		{
			// After the one-shot walk completes, Man goes back to the looping idle clip.
			Man.animation.Play("idle");
			Debug.Log("播放一帧");
		}
		
		
		/// <summary>
		/// Slides every card 5 units left over 1 second. Each card's tween checks for step 4, so
		/// the first completion moves it to 5 and later completions find it already changed.
		/// </summary>
		public void MoveOut()
		{
			foreach (var trans in mList.mListItem)
			{
				Vector3 mVec = trans.transform.position;
				Vector3 mVec3 = new Vector3(mVec.x,mVec.y,mVec.z);
				trans.transform.DOMoveX(mVec.x - 5,1).SetEase(Ease.InSine).OnComplete(() =>
				{
					if (PdRiskSelAfter.StepCur == 4)
					{
						PdRiskSelAfter.StepCur = 5;
					}
				});
			}
		}
		
		/// <summary>
		/// Moves only the card at index. Indices 0 and 2 get num 50 and move left (x - 50); the
		/// others get -50 and move right (x + 50). On completion the card is hidden and put back at
		/// its start position for the next ShowIn.
		/// </summary>
		public void MoveOutOne(int index)
		{
			var num = 0;
			for (int i = 0; i < mList.mListItem.Count; i++)
			{
				if (index == i)
				{
					if (index == 0 || index ==2 )
					{
						num = 50;
					}
					else
					{
						num = -50;
					}
					Vector3 mVec = mList.mListItem[i].transform.position;
					Vector3 mVec3 = new Vector3(mVec.x ,mVec.y,mVec.z);
					// A for-loop variable is shared across iterations, so the completion lambda
					// captures this copy to keep the right index.
					var i1 = i;
					mList.mListItem[i].transform.DOMoveX(mVec.x-num,1).SetEase(Ease.InSine).OnComplete(() =>
					{
						mList.mListItem[i1].gameObject.SetActive(false);
						mList.mListItem[i1].transform.position = mVec3;
						Debug.Log("位置移走了");
					});
				}
			}
		}

		public void ShowIn()
		{
			// The ball clip runs from the previous level to the current one: mExlporeLvCur 4 gives
			// lv 3 and clip "3-4".
			var lv = DataMng.Instance.mExlporeLvCur - 1;
			Ball.animation.Play(lv+"-"+(lv +1), 1);
			Man.AddEventListener("complete",dbDelMan);
			Man.animation.Play("walk", 1);
			for (int i = 0; i < mList.mListItem.Count; i++)
			{
				// Resets rotation, restores the recorded position, shows the card and sets scale
				// 0, then grows it back to its recorded scale over 2 seconds; the first completion
				// turns step 6 into 7.
				mList.mListItem[i].transform.localEulerAngles = Vector3.zero;
				mList.mListItem[i].transform.position = mListPos[i];
				mList.mListItem[i].gameObject.SetActive(true);
				mList.mListItem[i].transform.localScale = Vector3.zero; 
				var i1 = i;
				mList.mListItem[i].transform.DOScale(mListScale[i1], 2).SetEase(Ease.OutBack).OnComplete(() =>
				{
					if (PdRiskSelAfter.StepCur == 6)
					{
						PdRiskSelAfter.StepCur = 7;
					}
				});
			}
		}

		protected override void ClearUIComponents()
		{
			BtnHelp = null;
			TxtCurLevel = null;
			BtnBack = null;
			TxtRewardCoinNum = null;
			TxtRewardDiamondNum = null;
			TxtRewardProsperityNum = null;
			BtnGetReward = null;
			// Goes through the setter, so both mUIData and mPrivateData become null; the next read
			// of Data creates a new object.
			mData = null;
		}
		
		public UiExlporeDrawViewData Data
		{
			get
			{
				return mData;
			}
		}
		
		/// <summary>
		/// The getter creates the data object on first access, so Data never returns null.
		/// </summary>
		private UiExlporeDrawViewData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiExlporeDrawViewData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}
	}
	
	//Generate Vm
	
	public class VmExlporeDrawView : VmBase
	{
		public VmString TxtCurLevel = new VmString();
		public VmString TxtRewardCoinNum = new VmString();
		public VmString TxtRewardDiamondNum = new VmString();
		public VmString TxtRewardProsperityNum = new VmString();
		public VmBtn BtnBack = new VmBtn();
		public VmBool ShowBtnBack = new VmBool();
		public VmBtn BtnHelp = new VmBtn();
		public VmBtn BtnGetReward = new VmBtn();
		
		public VmList mList = new VmList();
		public VmExlporeDrawView()
		{
			// Hides this panel and then re-enables the button so it responds the next time the
			// panel opens.
			BtnBack.DelOnBtn = () =>
			{
				Debug.Log("返回");
				UIKit.HidePanel<UiExlporeDrawView>();
				BtnBack.SetEnable(true);
			};
			
			BtnHelp.DelOnBtn = () =>
			{
				Debug.Log("帮助");
				BtnHelp.SetEnable(true);
				// Both help and get-reward open a popup through BlackBg at UILevel.PopUI and leave
				// this panel open.
				BlackBg.Push<UiExlporeViewExplainOne>(UILevel.PopUI, null,
					UILevel.PopUI);
			};
			
			BtnGetReward.DelOnBtn = () =>
			{
				Debug.Log("拿奖离开");
				BlackBg.Push<UiExlporeExitTip>(UILevel.PopUI, null,
					UILevel.PopUI);
				BtnGetReward.SetEnable(true);
			};
		}

		/// <summary>
		/// Refreshes the bound texts from DataMng; the level text reads "current/max", e.g. "3/10".
		/// </summary>
		public void UpdateVm()
		{
			TxtRewardCoinNum.Value =  "X"+ DataMng.Instance.CoinRate(DataMng.Instance.mExlporeCoin);
			TxtRewardDiamondNum.Value =$"X{DataMng.Instance.mExlporeDiamond}";
			TxtRewardProsperityNum.Value =$"X{DataMng.Instance.mExlporeProsperity}";
			TxtCurLevel.Value = $"{DataMng.Instance.mExlporeLvCur}/{DataMng.Instance.mExlporeLvMax}";

			// Levels 3 to 9 set mExlporeAdsPos to the level plus 2 (level 5 gives 7); any other
			// level leaves it unchanged.
			switch (DataMng.Instance.mExlporeLvCur)
			{
				case 3:
					DataMng.Instance.mExlporeAdsPos = 5;
					break;
				case 4:
					DataMng.Instance.mExlporeAdsPos = 6;
					break;
				case 5:
					DataMng.Instance.mExlporeAdsPos = 7;
					break;
				case 6:
					DataMng.Instance.mExlporeAdsPos = 8;
					break;
				case 7:
					DataMng.Instance.mExlporeAdsPos = 9;
					break;
				case 8:
					DataMng.Instance.mExlporeAdsPos = 10;
					break;
				case 9:
					DataMng.Instance.mExlporeAdsPos = 11;
					break;
			}
		}
	}
	
}
