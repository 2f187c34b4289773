// Stand-in for Loxodon.Framework.Asynchronous: awaiting a Unity yield instruction on the frame loop.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Loxodon.Framework.Asynchronous
{
    public static class YieldInstructionAwaiterExtension
    {
        /// <summary>`await new WaitForEndOfFrame()`: goes on at the frame loop's next pass (after the given time for WaitForSeconds).</summary>
        public static YieldInstructionAwaiter GetAwaiter(this YieldInstruction instruction)
        {
            return new YieldInstructionAwaiter(instruction);
        }
    }

    public struct YieldInstructionAwaiter : INotifyCompletion
    {
        readonly YieldInstruction mInstruction;
        public YieldInstructionAwaiter(YieldInstruction instruction) { mInstruction = instruction; }
        public bool IsCompleted { get { return false; } }
        public void OnCompleted(Action continuation)
        {
            if (mInstruction is WaitForSeconds w) PlayerLoop.After(w.m_Seconds, continuation);
            else PlayerLoop.Post(continuation);
        }
        public void GetResult() { }
    }
}
