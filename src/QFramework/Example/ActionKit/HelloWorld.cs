/*
 * Runs a custom action at start: SayHelloWorld subclasses ActionKitAction, logs once in OnBegin
 * and calls Finish at once, so the action ends in the same step it begins.
 */
using UnityEngine;

namespace QFramework.Example.ActionKit
{
    using QFramework;
    
    public class HelloWorldActionExample : MonoBehaviour
    {
        
        void Start()
        {
            // 执行 SayHelloWorld
            // 一般在大型游戏里，使用这样的写法
            this.ExecuteNode(new SayHelloWorld());
        }
    }
    
    public class SayHelloWorld : ActionKitAction
    {
        protected override void OnBegin()
        {
            Debug.Log("Hello World !");
            
            // 结束后，记得调用 Finish 方法
            Finish();
        }
    }
    
}
