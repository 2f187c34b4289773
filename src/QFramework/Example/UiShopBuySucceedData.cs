namespace QFramework.Example
{
	using global::System;
	using global::XLua;
	using global::QF;
	using global::UnityEngine;
	using global::UnityEngine.UI;
	using global::CL;

	/// <summary>
	/// Data of the purchase-success panel: the panel itself, set when it opens.
	/// </summary>
	public class UiShopBuySucceedData : UIPanelData
	{
		public UiShopBuySucceed UiShopBuySucceedView;
	}
}
