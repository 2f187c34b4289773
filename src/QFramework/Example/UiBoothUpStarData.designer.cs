using UnityEngine;
using UnityEngine.UI;

namespace QFramework.Example
{
	public class UiBoothUpStarData : UIPanelData
	{
		public UiBoothUpStarData()
		{
		}
	}
}
