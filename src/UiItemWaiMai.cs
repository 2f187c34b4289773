/*
 * Drives the bubble over one ManWaiMai. SetMan must come first, because the click handler, the
 * leave timer and the end handler all read mMan. StartLeaveAfterLeave opens clicks and arms a
 * TimeWait timer, and then a click, the timer or any EventEndTakeOut moves the visit on.
 */
using CL;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// 外卖小哥头上的气泡: 做菜进度, 做完后点击领取外卖奖励, 超时未点击则离开
/// </summary>
public class UiItemWaiMai : PoolObj
{
	public Button BtnClick;
	public AsyncSpriteLoader mIcon;
	public AsyncSpriteLoader mIconFly;
	public Text mText;
	public Image mCircle;
	public GameObject GoCheck;
	private bool IsEnable;
	private bool IsClick;
	private ManWaiMai mMan;

	protected override void Start()
	{
		TypeEventSystem.Register<EventEndTakeOut>(OnEventEndTakeOut);

		// 外卖做完才能点击, 只有第一次点击打开领取界面; 新手引导(106)的外卖小哥做完不离开, 也能点击
		BtnClick.onClick.AddListener(() =>
		{
			MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
			bool guide = DataMng.mUserData.StepCurNovice == 106 && !IsClick && mMan.NumFoodCur >= mMan.NumFoodMax;
			if (!IsEnable && !guide)
			{
				return;
			}
			IsEnable = false;
			IsClick = true;
			mMan.PlayClick();
			VmCenter.GetVm<VmTakeOutTip>().ShowUi();
		});
	}

	protected override void OnDestroy()
	{
		TypeEventSystem.UnRegister<EventEndTakeOut>(OnEventEndTakeOut);
		base.OnDestroy();
	}

	public void SetMan(ManWaiMai man)
	{
		mMan = man;
	}

	/// <summary>
	/// 开始做菜时重置气泡
	/// </summary>
	public void SetUi()
	{
		IsEnable = false;
		IsClick = false;
		GoCheck.SetActive(false);
		mCircle.fillAmount = 1;
	}

	/// <summary>
	/// 外卖做完: 可以点击, 等待 TimeWait 后没点击就离开
	/// </summary>
	public void StartLeaveAfterLeave()
	{
		IsEnable = true;
		// Invoke counts TimeWait in seconds. If IsClick is still false when it fires, the visit
		// ends.
		Invoke(nameof(LeaveAfterLeave), mMan.TimeWait);
	}

	private void LeaveAfterLeave()
	{
		if (IsClick)
		{
			return;
		}
		OnEventEndTakeOut(new EventEndTakeOut());
	}

	private void OnEventEndTakeOut(EventEndTakeOut e)
	{
		// 回收后的气泡不再响应
		if (mMan == null || !gameObject.activeSelf)
		{
			return;
		}
		IsEnable = false;
		mMan.SetToEnd();
		// With mMan cleared, the pending timer and any later EventEndTakeOut return early. Each
		// registered bubble gets every broadcast of that event.
		mMan = null;
		Restore();
	}
}
