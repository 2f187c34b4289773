/*
 * Runs a counter action inside a repeat-once sequence and disposes the sequence once the counter
 * reports Finished.
 */
using UnityEngine;

namespace QFramework.Example.ActionKit
{
    using QFramework;
    
    public class NodeActionLifetimeExample : MonoBehaviour
    {
        void Start()
        {
            var counter = new ActionLifetimeAction();
            
            this.Repeat(1)
                .Append(counter)
                .Begin()
                .DisposeWhen(() => counter.Finished);
        }
    }
    
}
