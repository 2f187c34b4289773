/*
 * Gives the continue panel's OK button a handler that re-enables it and pops BlackBg.
 */
using Loxodon.Framework.Binding.ViewModels;

namespace QFramework.Example
{
	public class VmExlporeContinue:VmBase
	{
		public VmBtn BtnOk = new VmBtn();

		public VmExlporeContinue()
		{
			BtnOk.DelOnBtn = () => 
			{
				BtnOk.SetEnable(true);
				BlackBg.Pop();
			};
		}
	}
}
