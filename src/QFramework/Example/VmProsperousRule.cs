/*
 * ShowProsperousRule pushes the rule panel and then asks UiCenter for the rule content. BtnOK pops
 * the panel again.
 */
using Loxodon.Framework.Commands;
using QFramework;
using UnityEngine;

namespace QFramework.Example
{
	// 代码生成器不会再次生成
	public class VmProsperousRule : VmBase
	{
		public VmBtn BtnClose = new VmBtn();
		public VmBtn BtnOK = new VmBtn();
		public VmProsperousRule()
		{
			BtnOK.DelOnBtn = () =>
			{
				BtnOK.SetEnable();
				BlackBg.Pop();
			};
		}
		public void ShowProsperousRule()
        {
			BlackBg.Push<UiProsperousRule>();
			Singleton<UiCenter>.Instance.ReqProsperousRule();
        }
	}
}
