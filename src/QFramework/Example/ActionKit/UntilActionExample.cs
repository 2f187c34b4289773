/*
 * Waits for a left mouse button press and then logs. One way allocates an UntilAction, sets its
 * ended callback and executes it. The other chains Until and Event in a sequence.
 */
using UnityEngine;

namespace QFramework.Example.ActionKit
{
    using QFramework;
    
    public class UntilActionExample : MonoBehaviour
    {
        void Start()
        {
            var action = UntilAction.Allocate(() => Input.GetMouseButtonDown(0));
            
            action.OnEndedCallback = () =>
            {
                Debug.Log("鼠标按钮点击了");
            };
            
            action.ExecuteNode(this);
        }
        
        void Simplify()
        {
            this.Sequence()
                .Until(() => Input.GetMouseButtonDown(0))
                .Event(() => Debug.Log("鼠标按钮点击了"))
                .Begin();
        }
    }
    
}
