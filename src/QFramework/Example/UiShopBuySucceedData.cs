namespace QFramework.Example
{
	using global::System;
	using global::XLua;
	using global::QF;
	using global::UnityEngine;
	using global::UnityEngine.UI;
	using global::CL;

	/// <summary>
	/// Empty data class for the purchase-success panel.
	/// </summary>
	public class UiShopBuySucceedData : UIPanelData
	{
		public UiShopBuySucceed UiShopBuySucceedView;
	}
}
