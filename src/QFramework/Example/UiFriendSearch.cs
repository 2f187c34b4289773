/*
 * Declares the search panel's empty data type and its UIPanel base.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiFriendSearchData : UIPanelData
	{

	}

	public partial class UiFriendSearch : UIPanel
	{
	}
}
