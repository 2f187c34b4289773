namespace QFramework.Example
{
	/// <summary>
	/// Carries no fields; the notice text comes from VmNotice.
	/// </summary>
	public class UiNoticeData : UIPanelData
	{
	}
}
