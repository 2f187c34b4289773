/*
 * Builds and chains the step objects of a screen. Each CAction type gets one lazily created child
 * GameObject. A subclass wires the order in AddSequnce, and SetSequnce enters the first step. When
 * a step leaves, it broadcasts ActionEnd with its chosen successor, and OnActionEnd here enters
 * that successor, so control walks the chain through the event center.
 */
using System.Collections.Generic;
using UnityEngine;
namespace CL
{
    /// <summary>
    /// 所有界面(游戏界面,主界面)操作的管理器的基类
    /// 
    /// 1. 动态创建Action并挂到管理器下
    /// 2. 管理已创建Action之间的调用顺序
    /// </summary>
    public class AbsCActionMng<T> : MonoSingleton<T> where T : Component
    {

        private const string PathAction = "Prefab/Action/";
        /// <summary>
        /// Cache of created actions keyed by full type name; each type is instantiated once and
        /// then reused.
        /// </summary>
        private Dictionary<string, CAction> _UIDict = new Dictionary<string, CAction>();
        protected override void MyAwake()
        {
            base.MyAwake();
            // Clears children left in the scene, so only actions built by GetAction live under the
            // manager.
            for (int i = 0; i < transform.childCount; i++)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
            EventCenter.AddListener<CAction>(EventType.ActionEnd, OnActionEnd);
            
        }
        /// <summary>
        /// 设置Action的执行顺序，然后执行第一个Action的OnEnter()
        /// </summary>
        public void SetSequnce<T0>()
        {
            // Wiring must come first: entering the first step before AddSequnce runs would leave
            // its successors unset.
            AddSequnce();

            this.GetAction<T0>().OnEnter();
        }

        /// <summary>
        /// Override to link steps with SetNextAction or SetNextSelAction; the base wires nothing.
        /// </summary>
        public virtual void AddSequnce() { }


        protected void SetNextAction<T0, X>()
        {
            this.GetAction<T0>().SetActionNext(this.GetAction<X>());
        }

        public void SetNextSelAction<T0, X, Y>()
        {
            this.GetAction<T0>().SetActionNext(this.GetAction<X>(), this.GetAction<Y>());
        }
        protected void SetNextSelAction<T0, X, Y, Z>()
        {
            this.GetAction<T0>().SetActionNext(this.GetAction<X>(), this.GetAction<Y>(), this.GetAction<Z>());
        }

        /// <summary>
        /// The supplied instances are stored as given, not looked up in or added to the cache.
        /// </summary>
        public void SetNextAction<T0, X>(params X[] actions) where X : CAction
        {
            this.GetAction<T0>().SetActionNext(actions);
        }
        /// <summary>
        /// 获取到session操作模块
        /// </summary>
        protected CAction GetAction<T0>()
        {
            CAction action = null;

            string key = typeof(T0).ToString();
            // On a miss, such as the first call for a type, a hidden child named after the type is
            // created with that component; OnEnter activates it later.
            if (!_UIDict.TryGetValue(key, out action))
            {
                GameObject go = new GameObject(typeof(T0).Name);
                go.transform.SetParent(transform, false);
                go.SetActive(false);
                go.AddComponent(typeof(T0));

                action = go.GetComponent<CAction>();
                _UIDict.Add(key, action);
            }
            return action;
        }

        private void OnActionEnd(CAction action)
        {
            action.OnEnter();
        }


    }
}
