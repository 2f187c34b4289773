using QFramework;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Loxodon.Framework.Binding;
namespace QFramework.Example
{
	// Generate Id:c3ff990b-f44e-41a1-9e60-68c9ba45e4a5
	public partial class UiNewGameMain
	{
		public const string Name = "UiNewGameMain";
		
		[SerializeField]
		public UnityEngine.UI.Text TxtCoinNum;
		[SerializeField]
		public UnityEngine.UI.Text TxtDoubleNum;
		[SerializeField]
		public UnityEngine.UI.Button DiamondBg;
		[SerializeField]
		public UnityEngine.UI.Text TxtDiamondNum;
		[SerializeField]
		public UnityEngine.UI.Button BtnRank;
		[SerializeField]
		public UnityEngine.UI.Button BtnLuckyWheel;
		[SerializeField]
		public UnityEngine.UI.Button BtnLimitActivitie;
		[SerializeField]
		public CL.AsyncSpriteLoader ImgActivitie;
		[SerializeField]
		public UnityEngine.UI.Button BtnDouble;
		[SerializeField]
		public UnityEngine.UI.Text TxtDoubleTime;
		[SerializeField]
		public ButtonExtension AddSpeed;
		[SerializeField]
		public UnityEngine.UI.Image Bar;
		[SerializeField]
		public RectTransform Arrow;
		[SerializeField]
		public UnityEngine.UI.Button BtnPublicity;
		[SerializeField]
		public UnityEngine.UI.Text TxtPublicityNum;
		[SerializeField]
		public UnityEngine.UI.Image img;
		[SerializeField]
		public UnityEngine.UI.Image BottomProsperous;
		[SerializeField]
		public UnityEngine.UI.Button BtnAddProsperous;
		[SerializeField]
		public UnityEngine.UI.Image PrograssBar;
		[SerializeField]
		public TMPro.TextMeshProUGUI TxtPrograss;
		[SerializeField]
		public UnityEngine.UI.Button BtnPrograssRule;
		[SerializeField]
		public UnityEngine.UI.Text TxtConsumeCoin;
		[SerializeField]
		public ButtonExtension BtnConsume;
		[SerializeField]
		public UnityEngine.UI.Image Hand;
		[SerializeField]
		public UnityEngine.UI.Image RentBooth;
		[SerializeField]
		public UnityEngine.UI.Text TxtCount;
		private UiNewGameMainData mPrivateData = null;

		protected override void OnInit(IUIData uiData = null)
		{
			mData = uiData as UiNewGameMainData ?? new UiNewGameMainData();

	bindingSet = this.CreateBindingSet<UiNewGameMain, VmNewGameMain>(VmCenter.GetVm<VmNewGameMain>());
	bindingSet.Bind(Wheel).For(v => v.eulerAngles).To(vm => vm.WheelVec3.Value);
	bindingSet.Bind(HeadIcon).For(v => v.SpriteName).To(vm => vm.HeadIcon.Value);
	bindingSet.Bind(TxtCoinNum).For(v => v.text).To(vm => vm.TxtCoin.Value);
	bindingSet.Bind(TxtDoubleNum).For(v => v.text).To(vm => vm.TxtProsperity.Value);
	bindingSet.Bind(TxtDiamondNum).For(v => v.text).To(vm => vm.TxtJewel.Value);
	bindingSet.Bind(TxtDoubleTime).For(v => v.text).To(vm => vm.TxtDoubleTime.Value);
	bindingSet.Bind(TxtPrograss).For(v => v.text).To(vm => vm.TxtProsperity.Value);
	bindingSet.Bind(TxtConsumeCoin).For(v => v.text).To(vm => vm.TxtUpProsperity.Value);
	bindingSet.Bind(PrograssBar).For(v => v.fillAmount).To(vm => vm.PrgProsperity.Value);
	bindingSet.Bind(BtnRank.gameObject).For(v => v.activeSelf).To(vm => vm.GoBtnRank.Value);
	bindingSet.Bind(BtnRank).For(v => v.onClick).To(vm => vm.BtnRank.OnBtn);
	bindingSet.Bind(BtnRank).For(v => v.interactable).To(vm => vm.BtnRank.Interactable.Value);
	bindingSet.Bind(BtnGetCoin.gameObject).For(v => v.activeSelf).To(vm => vm.ShowGetCoin.Value);
	bindingSet.Bind(BtnGetCoin).For(v => v.onClick).To(vm => vm.BtnGetCoin.OnBtn);
	bindingSet.Bind(BtnGetCoin).For(v => v.interactable).To(vm => vm.BtnGetCoin.Interactable.Value);
	bindingSet.Bind(BtnGetCoinNo.gameObject).For(v => v.activeSelf).To(vm => vm.ShowGetCoinNo.Value);
	bindingSet.Bind(BtnGetCoinNo).For(v => v.onClick).To(vm => vm.BtnGetCoinNo.OnBtn);
	bindingSet.Bind(BtnGetCoinNo).For(v => v.interactable).To(vm => vm.BtnGetCoinNo.Interactable.Value);
	bindingSet.Bind(TxtGetCoin).For(v => v.text).To(vm => vm.TxtGetCoin.Value);
	bindingSet.Bind(BtnGetCoinTime.gameObject).For(v => v.activeSelf).To(vm => vm.ShowBtnGetCoinTime.Value);
	bindingSet.Bind(BtnGetCoinTime).For(v => v.onClick).To(vm => vm.BtnGetCoinTime.OnBtn);
	bindingSet.Bind(BtnLuckyWheel.gameObject).For(v => v.activeSelf).To(vm => vm.GoBtnLuckyWheel.Value);
	bindingSet.Bind(BtnLuckyWheel).For(v => v.onClick).To(vm => vm.BtnLuckyWheel.OnBtn);
	bindingSet.Bind(BtnLuckyWheel).For(v => v.interactable).To(vm => vm.BtnLuckyWheel.Interactable.Value);
	bindingSet.Bind(BtnPrograssRule).For(v => v.interactable).To(vm => vm.BtnPrograssRule.Interactable.Value);
	bindingSet.Bind(BtnPrograssRule).For(v => v.onClick).To(vm => vm.BtnPrograssRule.OnBtn);
	bindingSet.Bind(BtnAddProsperous).For(v => v.onClick).To(vm => vm.BtnAddProsperous.OnBtn);
	bindingSet.Bind(BtnAddProsperous).For(v => v.interactable).To(vm => vm.BtnAddProsperous.Interactable.Value);
	bindingSet.Bind(this).For(v => v.BtnChange).To(vm => vm.BtnChange.Value);
	bindingSet.Bind(BtnExConsume).For(v => v.onPress).To(vm => vm.BtnConsume.OnBtn);
	bindingSet.Bind(BtnExConsume).For(v => v.onPressCancel).To(vm => vm.BtnConsumeCancel.OnBtn);
	bindingSet.Bind(BtnPublicity.gameObject).For(v => v.activeSelf).To(vm => vm.GoBtnPublicity.Value);
	bindingSet.Bind(BtnPublicity).For(v => v.onClick).To(vm => vm.BtnPublicity.OnBtn);
	bindingSet.Bind(BtnPublicity).For(v => v.interactable).To(vm => vm.BtnPublicity.Interactable.Value);
	bindingSet.Bind(BtnDouble.gameObject).For(v => v.activeSelf).To(vm => vm.GoBtnDouble.Value);
	bindingSet.Bind(BtnDouble).For(v => v.onClick).To(vm => vm.BtnDouble.OnBtn);
	bindingSet.Bind(BtnDouble).For(v => v.interactable).To(vm => vm.BtnDouble.Interactable.Value);
	bindingSet.Bind(RedPoint).For(v => v.activeSelf).To(vm => vm.ShowRedPoint.Value);
	bindingSet.Bind(AddSpeed.gameObject).For(v => v.activeSelf).To(vm => vm.GoAddSpeed.Value);
	bindingSet.Bind(AddSpeed).For(v => v.onPress).To(vm => vm.BtnAddSpeedOn.OnBtn);
	bindingSet.Bind(AddSpeed).For(v => v.onPressCancel).To(vm => vm.BtnAddSpeedCancel.OnBtn);
	bindingSet.Bind(Bar).For(v => v.fillAmount).To(vm => vm.AddSpeedPerIn100.Value);
	bindingSet.Bind(Arrow).For(v => v.eulerAngles).To(vm => vm.AddSpeedArrowAngle.Value);
	bindingSet.Bind(this).For(v => v.OnBtnEnter).To(vm => vm.OnBtnEnter.Value);
	bindingSet.Bind(this).For(v => v.OnBtnCancel).To(vm => vm.OnBtnCancel.Value);
	bindingSet.Bind(this).For(v => v.PlayPubility).To(vm => vm.PlayPubility.Value);
	bindingSet.Bind(this).For(v => v.PlayGetCoin).To(vm => vm.PlayGetCoin.Value);
	bindingSet.Bind(DiamondBg).For(v => v.onClick).To(vm => vm.BtnDiamondDetail.OnBtn);
	bindingSet.Bind(ImgActivitie).For(v => v.SpriteName).To(vm => vm.ImgActivite.Value);
	bindingSet.Bind(BtnLimitActivitie.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowActivite.Value);
	bindingSet.Bind(BtnLimitActivitie).For(v => v.onClick).To(vm => vm.BtnLimitActivitie.OnBtn);
	bindingSet.Bind(BtnSignin.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowSignin.Value);
	bindingSet.Bind(BtnSignin).For(v => v.onClick).To(vm => vm.BtnSignin.OnBtn);
	bindingSet.Bind(TodaySignin.gameObject).For(v => v.activeSelf).To(vm => vm.IsTodaySignin.Value);
	bindingSet.Bind(TodaySignSucc.gameObject).For(v => v.activeSelf).To(vm => vm.IsTodaySignSucc.Value);
	bindingSet.Bind(this).For(v => v.PlayAnimBtnSign).To(vm => vm.PlayAnimBtnSign.Value);
	bindingSet.Bind(BtnGift.gameObject).For(v => v.activeSelf).To(vm => vm.IsShowGift.Value);
	bindingSet.Bind(BtnGift).For(v => v.onClick).To(vm => vm.BtnGift.OnBtn);
	bindingSet.Bind(this).For(v => v.MyGiftCdTime).To(vm => vm.MyGiftCdTime.Value);
	bindingSet.Bind(this).For(v => v.mDelGiftCdTime).To(vm => vm.mDelGiftCd).TwoWay();
	bindingSet.Bind(TxtPublicityNum).For(v => v.text).To(vm => vm.TxtPublicityNum.Value);
	bindingSet.Bind(BottomProsperous.gameObject).For(v => v.activeSelf).To(vm => vm.GoShowNormal.Value);
	bindingSet.Bind(RentBooth.gameObject).For(v => v.activeSelf).To(vm => vm.GoShowOnGreenHand.Value);
	bindingSet.Bind(TxtCount).For(v => v.text).To(vm => vm.TxtCountRent.Value);
	bindingSet.Bind(this).For(v => v.MyTimer).To(vm => vm.MyTimer.Value);
	bindingSet.Bind(this).For(v => v.mDelTime).To(vm => vm.mDelUpdataTips).TwoWay();
	bindingSet.Bind(this).For(v => v.MyTimerGetCoin).To(vm => vm.MyTimerGetCoin.Value);
	bindingSet.Bind(this).For(v => v.mDelTimeGetCoin).To(vm => vm.mDelUpdataGetCoinTips).TwoWay();
	bindingSet.Bind(this).For(v => v.MyTimerDoubleTime).To(vm => vm.MyTimerDoubleTime.Value);
	bindingSet.Bind(this).For(v => v.mDelTimeDoubleTime).To(vm => vm.mDelUpdataDoubleTimeTips).TwoWay();
	bindingSet.Bind(this).For(v => v.BtnFlyIn).To(vm => vm.FlyBtn.Value);
	bindingSet.Bind(this).For(v => v.FlyBoothTips).To(vm => vm.FlyBoothTips.Value);
	bindingSet.Bind(this).For(v => v.EffectProsperous).To(vm => vm.EffectProsperous.Value);
	bindingSet.Bind(img.gameObject).For(v => v.activeSelf).To(vm => vm.GoBgNewHand.Value);
	bindingSet.Bind(Hand.gameObject).For(v => v.activeSelf).To(vm => vm.GoHand.Value);
	bindingSet.Build();
		}
		
		public float MyTimer
		{
			get { return 0f; }
			set 
			{
				if(value > 0f)
				{
					if(!IsInvoking("UpdateTiemr"))
					{
						InvokeRepeating("UpdateTiemr", 0f, 0.1f);
					}
				}
				else
				{
					CancelInvoke("UpdateTiemr");
				}
			}
		}

		protected void UpdateTiemr(){
			this.mDelTime.Invoke();
		}

		public float MyTimerGetCoin
		{
			get { return 0f; }
			set 
			{
				if(value > 0f)
				{
					if(!IsInvoking("UpdateTiemrGetCoin"))
					{
						InvokeRepeating("UpdateTiemrGetCoin", 0f, 1f);
					}
				}
				else
				{
					CancelInvoke("UpdateTiemrGetCoin");
				}
			}
		}

		protected void UpdateTiemrGetCoin(){
			this.mDelTimeGetCoin.Invoke();
		}

		public float MyTimerDoubleTime
		{
			get { return 0f; }
			set 
			{
				if(value > 0f)
				{
					if(!IsInvoking("UpdateTiemrDoubleTime"))
					{
						InvokeRepeating("UpdateTiemrDoubleTime", 0f, 2f);
					}
				}
				else
				{
					CancelInvoke("UpdateTiemrDoubleTime");
				}
			}
		}

		protected void UpdateTiemrDoubleTime(){
			this.mDelTimeDoubleTime.Invoke();
		}

		public float MyGiftCdTime
		{
			get { return 0f; }
			set 
			{
				if(value > 0f)
				{
					if(!IsInvoking("UpdateGiftCdTime"))
					{
						InvokeRepeating("UpdateGiftCdTime", 0f, 1f);
					}
				}
				else
				{
					CancelInvoke("UpdateGiftCdTime");
				}
			}
		}

		protected void UpdateGiftCdTime(){
			this.mDelGiftCdTime.Invoke();
		}
		
		public UnityEngine.Events.UnityEvent mDelTime;
		public UnityEngine.Events.UnityEvent mDelTimeGetCoin;
		public UnityEngine.Events.UnityEvent mDelTimeDoubleTime;
		public UnityEngine.Events.UnityEvent mDelGiftCdTime;
		public Sequence mCoinSequence;
		public Sequence mDiamondSequence;
		public Sequence mPPSequence;
		public GameObject RedPoint;
		public Transform Wheel;
		public CL.AsyncSpriteLoader HeadIcon;
		public Transform CoinNode ;
		public Transform DiamondNode ;
		public Transform PrograssNode ;
		public Transform Vec3Publicity ;
		public Button BtnGetCoin;
		public Button BtnGetCoinNo;
		public Text TxtGetCoin ;
		public Transform Vec3GetCoin ;
		public Transform Vec3Doubel ;
		public Button BtnGift;
		public ButtonExtension BtnExConsume;
		public Button BtnGetCoinTime;
		public Button BtnSignin;
		public Image TodaySignin;
		public Image TodaySignSucc;
		public Sprite BtnOK;
		public Sprite BtnNo;

        public bool OnBtnEnter
        {
            get
            {
                return true;
            }

            set
            {
				this.Arrow.DOKill(false);
				this.Arrow.DORotate(new Vector3(0f,0f,-89f),100f).SetSpeedBased().SetEase(Ease.OutBounce);
            }
        }

        public bool OnBtnCancel
        {
            get
            {
                return true;
            }

            set
            {
				this.Arrow.DOKill(false);
				this.Arrow.DORotate(new Vector3(0f,0f,90f),200f).SetSpeedBased().SetEase(Ease.OutBounce);
            }
        }

        public bool PlayPubility
        {
            get
            {
                return true;
            }

            set
            {
				if(DataMng.mUserData.StepCurNovice == 5){
					return;
				}
				if(MonoSingleton<DataMng>.Instance.IsPlayPublicity){
					this.Vec3Publicity.transform.DOKill(false);
					this.Vec3Publicity.transform.DOLocalMoveX(this.Vec3Publicity.localPosition.x-50f,0.8f).OnComplete(() => 
					{
						this.Vec3Publicity.transform.DOLocalMoveX(this.Vec3Publicity.localPosition.x+50f,2f).SetEase(Ease.OutBounce).OnComplete(()=>
						{
						     VmCenter.GetVm<VmNewGameMain>().PlayPubility.Value =true;
						}).SetUpdate(true);
					}).SetUpdate(true);
				}
            }
        }

        public bool PlayAnimBtnSign
        {
            get
            {
                return true;
            }

            set
            {
                if(!value)
                {
                    this.BtnSignin.transform.DOKill(false);
                    return;
                }
                if(!DOTween.IsTweening(this.BtnSignin.transform))
                {
                    this.BtnSignin.transform.DOScale(1.2f,1f).SetLoops(-1,LoopType.Yoyo).SetAutoKill(false);
                }
            }
        }

        public bool PlayGetCoin
        {
            get
            {
                return true;
            }

            set
            {
				if(MonoSingleton<DataMng>.Instance.IsPlayGetCoin){
					this.Vec3GetCoin.transform.DOScale(1.07f,0.3f).OnComplete(() =>{
						this.Vec3GetCoin.transform.DOScale(1f,0.8f).SetEase(Ease.InBounce).OnComplete(()=>{
							this.Vec3GetCoin.transform.DOScale(1f,1f).OnComplete(()=>{
								 VmCenter.GetVm<VmNewGameMain>().PlayGetCoin.Value =true;
							}).SetUpdate(true);
						}).SetUpdate(true);
					}).SetUpdate(true);
				}
            }
        }
		public  void InitGift()
		{
			  VmCenter.GetVm<VmNewGameMain>().waitCdTime = CLMath.GetUnixTime();
			 BtnGift.transform.GetComponent<DOTweenPath>().onComplete.AddListener(() => {
				VmCenter.GetVm<VmNewGameMain>().IsShowGift.Value = false;
			});
		}

		public  void ResetGift()
		{
			BtnGift.transform.GetComponent<DOTweenPath>().DORestart(false);
			VmCenter.GetVm<VmNewGameMain>().IsShowGift.Value = true;
		}
        public bool BtnFlyIn
        {
            get
            {
                return true;
            }

            set
            {
				if(value == false){
					return;
				}
				{// 飞入 右边
                    var pos = this.Vec3Publicity.parent.localPosition;
                    var posEnd = pos;
                    posEnd.x -= 500;
					this.Vec3Publicity.DOKill(false);
					this.Vec3Publicity.parent.gameObject.SetActive(false);
                    this.Vec3Publicity.parent.DOKill(false);
                    this.Vec3Publicity.parent.localPosition = posEnd;
                    this.Vec3Publicity.parent.DOLocalMove(posEnd,0.01f).OnComplete(()=>
                    {
                        this.Vec3Publicity.parent.gameObject.SetActive(true);
						this.Vec3Publicity.gameObject.SetActive(true);
						if(MonoSingleton<DataMng>.Instance.HomeIndex.data.user_data.is_show_signin){
							this.BtnSignin.gameObject.SetActive(true);
						}
                        this.Vec3Publicity.parent.DOLocalMove(pos,1f).OnComplete(()=>
                        {
                            VmCenter.GetVm<VmNewGameMain>().PlayPubility.Value = true;
                            VmCenter.GetVm<VmNewGameMain>().IsShowActivite.Value = MonoSingleton<DataMng>.Instance.HomeIndex.data.user_data.is_limit_activity;
                        });
                    });
                }

				{// 飞入 主页右上角
					var tran = transform.Find("Bg/TopRightBtns");
					var pos = tran.localPosition;
                    var posEnd = pos;
                    posEnd.x +=500;
					tran.DOKill(false);
                    tran.localPosition =posEnd;
                    tran.DOLocalMove(posEnd,0.01f).OnComplete(()=>
                    {
						BtnRank.gameObject.SetActive(true);
						BtnLuckyWheel.gameObject.SetActive(true);
						BtnGetCoin.gameObject.SetActive(true);
                        tran.DOLocalMove(pos,1f).OnComplete(()=>{
						});
                    });
				}

				{//倍增
                    var pos = BtnDouble.transform.localPosition;
                    var posEnd = pos;
                    posEnd.x +=500;
					BtnDouble.DOKill(false);
                    BtnDouble.transform.localPosition = posEnd;
                    BtnDouble.transform.DOLocalMove(posEnd,0.01f).OnComplete(()=>
                    {
                        BtnDouble.gameObject.SetActive(true);
                        BtnDouble.transform.DOLocalMove(pos,1f).OnComplete(()=>{
						});
                    });
				}

				{
                    var pos = this.AddSpeed.transform.localPosition;
                    var posEnd = pos;
                    posEnd.x +=500;
					this.AddSpeed.DOKill(false);
                    AddSpeed.transform.localPosition = posEnd;
                    this.AddSpeed.transform.DOLocalMove(posEnd,0.01f).OnComplete(()=>
                    {
                        this.AddSpeed.gameObject.SetActive(true);
                        this.AddSpeed.transform.DOLocalMove(pos,1f).OnComplete(()=>{
						});
                    });
				}

            }
        }

		/// <summary>
		///  飞到右边
		/// </summary>
		/// <param name="tran"></param>
        void Fly2Right(Transform tran)
        {
        }

        public bool FlyBoothTips
        {
            get
            {
                return true;
            }

            set
            {
				if(value == false){
					return;
				}
                var pos = this.RentBooth.transform.localPosition;
                var posEnd = pos;
                posEnd.x -= 500;
				this.RentBooth.transform.DOKill(false);
                RentBooth.transform.localPosition = posEnd;
                this.RentBooth.transform.DOLocalMove(posEnd,0.01f).OnComplete(()=>
                {
                    this.RentBooth.gameObject.SetActive(true);
                    this.RentBooth.transform.DOLocalMove(pos,1f);
                });
            }
        }

		private Sequence SeqTxtProsperous;
        public bool EffectProsperous
        {
            get
            {
                return true;
            }

            set
            {
				if(value == false){
					return;
				}
				if(SeqTxtProsperous.IsNull()){
					SeqTxtProsperous = DOTween.Sequence();
					SeqTxtProsperous.SetAutoKill(false);
					SeqTxtProsperous.Append(TxtPrograss.transform.DOScale(new Vector3(1.2f,1.2f,1.2f),0.3f));
					SeqTxtProsperous.Append(TxtPrograss.transform.DOScale(new Vector3(1f,1f,1f),0.3f));
				}
				if(!SeqTxtProsperous.IsPlaying()){
					SeqTxtProsperous.Restart();
				}
            }
        }

        public bool BtnChange
        {
            get
            {
                return true;
            }

            set
            {
				if(value)
				{
					BtnConsume.GetComponent<Image>().sprite = BtnOK;
				}else{
					BtnConsume.GetComponent<Image>().sprite = BtnNo;
				}
            }
        }

		protected override void ClearUIComponents()
		{
			TxtCoinNum = null;
			TxtDoubleNum = null;
			DiamondBg = null;
			TxtDiamondNum = null;
			BtnRank = null;
			BtnLuckyWheel = null;
			BtnLimitActivitie = null;
			ImgActivitie = null;
			BtnDouble = null;
			TxtDoubleTime = null;
			AddSpeed = null;
			Bar = null;
			Arrow = null;
			BtnPublicity = null;
			TxtPublicityNum = null;
			BtnSignin = null;
			img = null;
			BottomProsperous = null;
			BtnAddProsperous = null;
			PrograssBar = null;
			TxtPrograss = null;
			BtnPrograssRule = null;
			TxtConsumeCoin = null;
			BtnConsume = null;
			Hand = null;
			RentBooth = null;
			TxtCount = null;
			
			mData = null;
		}
		
		public UiNewGameMainData Data
		{
			get
			{
				return mData;
			}
		}
		
		UiNewGameMainData mData
		{
			get
			{
				return mPrivateData ?? (mPrivateData = new UiNewGameMainData());
			}
			set
			{
				mUIData = value;
				mPrivateData = value;
			}
		}

	}
}
