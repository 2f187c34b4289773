/*
 * Pooled booth badge. Callers set the level text, star count and booth data. Pressing the button
 * opens the booth upgrade view for the stored data.
 */
using System;
using CL;
using DG.Tweening;
using DragonBones;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class UiItemGameLvUp : PoolObj
{
	public Text Txt;
	public Button Btn;
	public GameObject GoStar01;
	public GameObject GoStar02;
	public GameObject GoStar03;

	#region data
	private DataBooth mData;
	#endregion
	protected override void Awake()
	{
		base.Awake();
		Btn.onClick.AddListener(() =>
		{
			MonoSingleton<CtrlCamera>.Instance.PosOld = Vector3.zero;
			VmCenter.GetVm<VmBoothUpLevel>().ShowBoothUpLevel(mData);
		});
	}

	public void SetLv(int lv)
	{
		Txt.text = "Lv."+lv.ToString();
	}

	public void SetStar(int star)
	{
		// Stars fill cumulatively: 2 shows the first two, 0 or less shows none.
		GoStar01.SetActive(star>=1);
		GoStar02.SetActive(star>=2);
		GoStar03.SetActive(star>=3);
		
	}

	public void SetData(DataBooth data)
	{
		mData = data;
	}
}
