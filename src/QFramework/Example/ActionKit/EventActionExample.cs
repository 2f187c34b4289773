/*
 * Shows two ways to run a callback with ActionKit: allocate an EventAction and execute it on this
 * behaviour at start, or chain a one-second delay before the callback in a sequence.
 */
using UnityEngine;

namespace QFramework.Example.ActionKit
{
    using QFramework;
    
    public class EventActionExample : MonoBehaviour
    {
        void Start()
        {
            var action = EventAction.Allocate(
                () =>
                {
                    Debug.Log("执行 EventAction");
                });
            
            action.ExecuteNode(this);
        }
        
        void Simplify()
        {
            // 1秒后 执行一次 EventAction
            this.Sequence()
                .Delay(1.0f)
                .Event(() => Debug.Log("延时了 1 秒"))
                .Begin();
        }
    }
}
