// Stand-in for QFramework's ActionKit: actions (events, delays, until, sequences, repeats) run a step a frame on a MonoBehaviour's coroutine.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace QFramework
{
    /// <summary>An action: begins on its first step, then is stepped once a frame until it calls Finish.</summary>
    public abstract class ActionKitAction
    {
        bool mBegun;
        internal Func<bool> mDisposeWhen;

        public bool Finished { get; private set; }

        protected virtual void OnBegin() { }
        internal virtual void OnStep() { }
        protected void Finish() { Finished = true; }

        /// <summary>Stops the running action at the first frame the condition is true.</summary>
        public void DisposeWhen(Func<bool> condition) { mDisposeWhen = condition; }

        /// <summary>Begins the action if it has not begun, steps it, and says whether it has finished.</summary>
        internal bool Step()
        {
            if (!mBegun) { mBegun = true; OnBegin(); }
            if (!Finished) OnStep();
            return Finished;
        }

        internal void Restart() { mBegun = Finished = false; }
    }

    /// <summary>Calls its delegate when it begins, and finishes.</summary>
    public class EventAction : ActionKitAction
    {
        Action mOnEvent;
        EventAction() { }
        public static EventAction Allocate(Action onEvent) { return new EventAction { mOnEvent = onEvent }; }
        protected override void OnBegin() { mOnEvent?.Invoke(); Finish(); }
    }

    /// <summary>Finishes on the first step its condition is true, then calls OnEndedCallback.</summary>
    public class UntilAction : ActionKitAction
    {
        Func<bool> mCondition;
        public Action OnEndedCallback;
        UntilAction() { }
        public static UntilAction Allocate(Func<bool> condition) { return new UntilAction { mCondition = condition }; }

        internal override void OnStep()
        {
            if (!mCondition()) return;
            Finish();
            OnEndedCallback?.Invoke();
        }
    }

    /// <summary>Finishes when it is run; Finished then tells that it has been.</summary>
    public class ActionLifetimeAction : ActionKitAction
    {
        protected override void OnBegin() { Finish(); }
    }

    /// <summary>Waits the given seconds of game time (Time.time).</summary>
    internal class DelayAction : ActionKitAction
    {
        readonly float mSeconds;
        float mEnd;
        internal DelayAction(float seconds) { mSeconds = seconds; }
        protected override void OnBegin() { mEnd = Time.time + mSeconds; }
        internal override void OnStep() { if (Time.time >= mEnd) Finish(); }
    }

    /// <summary>Runs its children in order, the given number of times; built by Sequence or Repeat, started by Begin.</summary>
    public class SequenceNode : ActionKitAction
    {
        readonly List<ActionKitAction> mChildren = new List<ActionKitAction>();
        readonly MonoBehaviour mHost;
        readonly int mTimes;
        int mIndex, mPass;

        internal SequenceNode(MonoBehaviour host, int times) { mHost = host; mTimes = times; }

        public SequenceNode Delay(float seconds) { return Append(new DelayAction(seconds)); }
        public SequenceNode Event(Action onEvent) { return Append(EventAction.Allocate(onEvent)); }
        public SequenceNode Until(Func<bool> condition) { return Append(UntilAction.Allocate(condition)); }
        public SequenceNode Append(ActionKitAction action) { mChildren.Add(action); return this; }
        public SequenceNode Begin() { mHost.ExecuteNode(this); return this; }

        protected override void OnBegin() { mPass = 0; RestartChildren(); }

        internal override void OnStep()
        {
            for (; mPass < mTimes; mPass++)
            {
                for (; mIndex < mChildren.Count; mIndex++) if (!mChildren[mIndex].Step()) return;
                if (mPass + 1 < mTimes) RestartChildren();
            }
            Finish();
        }

        void RestartChildren()
        {
            mIndex = 0;
            foreach (var child in mChildren) child.Restart();
        }
    }

    public static class ActionKitExtension
    {
        public static SequenceNode Sequence(this MonoBehaviour self) { return new SequenceNode(self, 1); }
        public static SequenceNode Repeat(this MonoBehaviour self, int times) { return new SequenceNode(self, times); }

        /// <summary>Begins the action now and steps it once a frame on the MonoBehaviour's coroutine.</summary>
        public static void ExecuteNode(this MonoBehaviour self, ActionKitAction action) { self.StartCoroutine(Run(action)); }
        public static void ExecuteNode(this ActionKitAction self, MonoBehaviour host) { host.ExecuteNode(self); }

        static IEnumerator Run(ActionKitAction action)
        {
            // At most one step a frame, even if the coroutine is resumed twice in the frame it started.
            for (int frame = -1; ; frame = Time.frameCount)
            {
                while (Time.frameCount == frame) yield return null;
                if (action.mDisposeWhen != null && action.mDisposeWhen()) yield break;
                if (action.Step()) yield break;
            }
        }
    }
}
