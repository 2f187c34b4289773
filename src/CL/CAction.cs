/*
 * Base class for one step in a chain. OnEnter shows the step; OnLeave hides it and broadcasts
 * ActionEnd carrying the successor picked by index from the array set through SetActionNext, and
 * the manager then enters that successor.
 */
using UnityEngine;
namespace CL
{
    public class CAction : MyMonoBehavior
    {
        protected CAction[] ActionNexts;
       
        public virtual void OnEnter() {
          

            gameObject.SetActive(true);
            Debug.Log("开始执行事件"+GetType());
        }


        public virtual void OnLeave(int idnex = 0)
        {
            
            gameObject.SetActive(false);
            HandOnLeave(idnex);
        }

        public virtual void OnLeave() {

          
            OnLeave(0);
        }

        public virtual void HandOnLeave(int index)
        {
            // The index selects a branch, e.g. 1 picks the second action passed to SetActionNext.
            EventCenter.Broadcast<CAction>(EventType.ActionEnd, ActionNexts[index]);
        }

        protected override void MyOnDisable()
        {
            base.MyOnDisable();
           
        }

        public void SetActionNext(params CAction[] actions) {
            ActionNexts = actions;
        }

        protected override void MyLateUpdate()
        {
            base.MyLateUpdate();
        }
    }
}
