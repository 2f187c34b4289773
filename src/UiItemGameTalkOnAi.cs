/*
 * Pooled speech bubble. GetOne takes a walking tourist and picks a random customer line.
 * FixedUpdate keeps the bubble 250 units above that tourist on screen. A schedule of 5000 then
 * releases it, and with no walker it is released at once.
 */
using System;
using CL;
using DG.Tweening;
using QFramework;
using QFramework.Example;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class UiItemGameTalkOnAi : PoolObj
{
	public Text TxtTips;
	private MoveBase Man;

	protected override void Awake()
	{
		base.Awake();
	}

	public void SetTxt()
	{
		var index=Random.Range(0, DataMng.mGlobalParams.data.customertalk.Length);
		TxtTips.text = DataMng.mGlobalParams.data.customertalk[index];
	}

	public void GetOne()
	{
		Man = SpawnTourist.Ins.MyPool.GetOneOnWalk<MoveBase>();
		if (Man == null)
		{
			Restore();
			return;
		}
		SetTxt();
		MonoSingleton<TimeUtil>.Instance.AddSchedule(() =>
		{
			Restore();
		}, 5000);
	}

	protected override void FixedUpdate()
	{
		if (null==Man)
		{
			return;
		}
		
		Vector3 worldPoint = Camera.main.WorldToScreenPoint(Man.transform.position);
		Vector2 pos;
		// Converts the tourist's screen point into Bg's local space through the UI camera.
		RectTransformUtility.ScreenPointToLocalPointInRectangle(UIRoot.Instance.Bg, worldPoint, UIRoot.Instance.UICamera, out pos);
		pos.y += 250;
		transform.localPosition = pos;
	}
}
