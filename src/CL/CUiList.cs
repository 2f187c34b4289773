/*
 * Renders a list of view models by cloning a hidden template row. Assigning ListVm destroys every
 * old row, then for each vm it instantiates the template under the template's parent, finds the
 * view component, binds the vm and sets the row active from vm.IsEnable. Changes inside the list
 * are not picked up until ListVm is assigned again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QFramework;
using UnityEngine;
using UnityEngine.UI;

namespace CL
{
    /// <summary>
    /// 视图模型列表: 每次设置 ListVm 都按模板 mItem 重建所有行, 行绑定对应的 vm, 显示与否跟随 vm.IsEnable
    /// </summary>
    public class CUiList : MonoBehaviour
    {
        public GameObject mItem;
        public ScrollRect mScrollRect;
        [HideInInspector]
        public List<GameObject> mListItem = new List<GameObject>();

        List<VmBase> mListVm;

        public List<VmBase> ListVm
        {
            get { return mListVm; }
            set
            {
                mListVm = value;
                Rebuild();
            }
        }

        void Awake()
        {
            if (mItem != null)
            {
                mItem.SetActive(false);
            }
        }

        void Rebuild()
        {
            foreach (var row in mListItem)
            {
                if (row != null)
                {
                    // Deactivated first because Destroy only takes effect at the end of the frame.
                    row.SetActive(false);
                    Destroy(row);
                }
            }
            mListItem.Clear();
            if (mListVm == null || mItem == null)
            {
                return;
            }
            for (int i = 0; i < mListVm.Count; i++)
            {
                var vm = mListVm[i];
                var row = Instantiate(mItem, mItem.transform.parent);
                // A view already on the template wins; otherwise ViewType picks the class by
                // naming convention.
                var element = row.GetComponent<UIElement>() ?? (UIElement)row.GetComponent(ViewType(vm));
                // A ComponentName of X at index 2 names the row "X2".
                row.name = element.ComponentName + i;
                element.BindVm(vm);
                row.SetActive(vm.IsEnable);
                mListItem.Add(row);
            }
        }

        /// <summary>
        /// 模板上没有视图时按 vm 的名字找: VmItemX 对应 UiItemX
        /// </summary>
        static Type ViewType(VmBase vm)
        {
            var type = vm.GetType();
            // Drops the first two characters of the vm type name; First below throws when no
            // UIElement with the resulting name exists.
            var name = "Ui" + type.Name.Substring(2);
            var all = type.Assembly.GetTypes().Where(t => t.Name == name && typeof(UIElement).IsAssignableFrom(t)).ToList();
            return all.FirstOrDefault(t => t.Namespace == type.Namespace) ?? all.First();
        }
    }
}
