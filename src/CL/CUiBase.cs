/*
 * A screen container that loads child UI panels on demand. GetUI instantiates the prefab at the
 * Resources path Prefab/CLUi/ plus the panel's full type name, parents it hidden and caches it.
 * ShowUi and HideUi toggle the panel's GameObject, and Init runs MyAwake once if it has not
 * already run.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CL
{
    public class CUiBase : MyMonoBehavior
    {
        // 控制初始化只一次
        bool HaveInitFirst;

        const string PathUi = "Prefab/CLUi/";
        private Dictionary<string, CUiBase> _UIDict = new Dictionary<string, CUiBase>();

        protected override void MyAwake()
        {
            if (HaveInitFirst)
            {
                return;
            }
            HaveInitFirst = true;
        }

        protected override void MyOnDestroy()
        {
        }

        public virtual void Init(params object[] objs)
        {
            if (!HaveInitFirst)
            {
                MyAwake();
            }
        }

        protected virtual void Hide()
        {

        }

        /// <summary>
        /// 显示界面
        /// 
        /// </summary>
        public void ShowUi<T>(params object[] objs) where T : CUiBase
        {
            CUiBase TUi = GetUI<T>();

            // Init runs only when arguments are passed; showing a panel without arguments keeps
            // its previous state.
            if (objs != null && objs.Length != 0)
            {
                TUi.Init(objs);
            }
            TUi.gameObject.SetActive(true);
        }

        public void HideUi<T>() where T : CUiBase
        {
            GetUI<T>().gameObject.SetActive(false);
        }
        /// <summary>
        /// 获取到session操作模块
        /// </summary>
        public T GetUI<T>() where T : CUiBase
        {
            // The key is the full type name, e.g. a type ShopUi in namespace CL loads
            // Prefab/CLUi/CL.ShopUi.
            string key = typeof(T).ToString();
            return GetUI(key) as T;
        }
        // 找不到就动态创建
        protected CUiBase GetUI(string key)
        {
            CUiBase ui = null;
            if (!_UIDict.TryGetValue(key, out ui))
            {
                GameObject go = GameObject.Instantiate(Resources.Load<GameObject>(PathUi + key));
                go.transform.SetParent(transform, false);
                go.SetActive(false);      // 创建后先隐藏
                // The prefab root must carry a CUiBase component; the cached reference is that
                // component.
                ui = go.GetComponent<CUiBase>();
                _UIDict.Add(key, ui);
            }
            return ui;
        }




    }
}
