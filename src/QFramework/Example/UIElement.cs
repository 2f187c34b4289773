using UnityEngine;

namespace QFramework
{
	/// <summary>
	/// 列表项的视图: CUiList 用 BindVm 绑定数据, 分页列表用 SetItemData 填数据
	/// </summary>
	public abstract class UIElement : MonoBehaviour
	{
		public abstract string ComponentName { get; }

		public virtual void BindVm(VmBase viewmode)
		{
		}

		public virtual void SetItemData(ItemBase itemData, int itemIndex)
		{
		}

		protected virtual void OnBeforeDestroy()
		{
		}

		private void OnDestroy()
		{
			OnBeforeDestroy();
		}
	}
}
