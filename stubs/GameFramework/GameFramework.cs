// Stand-in for GameFramework: the module entry, the finite state machine and the procedure manager built on it.
using System;
using System.Collections.Generic;
using System.Linq;
using GameFramework.Fsm;
using GameFramework.Procedure;

namespace GameFramework
{
    /// <summary>Holds the one FSM manager and the one procedure manager; the host calls Update every frame.</summary>
    public static class GameFrameworkEntry
    {
        static FsmManager sFsmManager;
        static ProcedureManager sProcedureManager;

        public static T GetModule<T>() where T : class
        {
            if (typeof(T) == typeof(IFsmManager)) return (T)(object)(sFsmManager ??= new FsmManager());
            if (typeof(T) == typeof(IProcedureManager)) return (T)(object)(sProcedureManager ??= new ProcedureManager());
            throw new InvalidOperationException("Can not find game framework module '" + typeof(T).FullName + "'.");
        }

        /// <summary>Runs the current state's OnUpdate of every state machine.</summary>
        public static void Update(float elapseSeconds, float realElapseSeconds)
        {
            sFsmManager?.Update(elapseSeconds, realElapseSeconds);
        }

        /// <summary>Leaves the current states (isShutdown true), destroys every state and forgets the modules.</summary>
        public static void Shutdown()
        {
            sFsmManager?.Shutdown();
            sFsmManager = null;
            sProcedureManager = null;
        }
    }
}

namespace GameFramework.Fsm
{
    public interface IFsmManager { }

    public interface IFsm<T> where T : class
    {
        T Owner { get; }
        FsmState<T> CurrentState { get; }
    }

    /// <summary>A state: the machine calls OnInit once, OnEnter/OnUpdate/OnLeave while it is current, OnDestroy at shutdown.</summary>
    public abstract class FsmState<T> where T : class
    {
        protected internal virtual void OnInit(IFsm<T> fsm) { }
        protected internal virtual void OnEnter(IFsm<T> fsm) { }
        protected internal virtual void OnUpdate(IFsm<T> fsm, float elapseSeconds, float realElapseSeconds) { }
        protected internal virtual void OnLeave(IFsm<T> fsm, bool isShutdown) { }
        protected internal virtual void OnDestroy(IFsm<T> fsm) { }

        protected void ChangeState<TState>(IFsm<T> fsm) where TState : FsmState<T> { ChangeState(fsm, typeof(TState)); }

        /// <summary>Leaves the current state and enters the state of the given type (it works from OnEnter and OnUpdate too).</summary>
        protected void ChangeState(IFsm<T> fsm, Type stateType)
        {
            if (!(fsm is Fsm<T> machine)) throw new InvalidOperationException("FSM is invalid.");
            machine.ChangeState(stateType);
        }
    }

    interface IFsmRunner
    {
        void Update(float elapseSeconds, float realElapseSeconds);
        void Shutdown();
    }

    sealed class Fsm<T> : IFsm<T>, IFsmRunner where T : class
    {
        readonly List<FsmState<T>> mStates;

        public T Owner { get; }
        public FsmState<T> CurrentState { get; private set; }

        internal Fsm(T owner, FsmState<T>[] states)
        {
            if (states == null || states.Length == 0) throw new ArgumentException("FSM states is invalid.");
            Owner = owner;
            mStates = new List<FsmState<T>>();
            foreach (var state in states)
            {
                if (state == null) throw new ArgumentException("FSM states is invalid.");
                if (GetState(state.GetType()) != null) throw new ArgumentException("FSM state '" + state.GetType().FullName + "' is already exist.");
                mStates.Add(state);
                state.OnInit(this);
            }
        }

        internal FsmState<T> GetState(Type type) { return mStates.FirstOrDefault(s => s.GetType() == type); }

        internal void Start(Type type)
        {
            if (CurrentState != null) throw new InvalidOperationException("FSM is running, can not start again.");
            Enter(type);
        }

        internal void ChangeState(Type type)
        {
            if (CurrentState == null) throw new InvalidOperationException("Current state is invalid.");
            Enter(type);
        }

        void Enter(Type type)
        {
            var state = GetState(type) ?? throw new InvalidOperationException("FSM can not change state to '" + type?.FullName + "' which is not exist.");
            CurrentState?.OnLeave(this, false);
            CurrentState = state;
            state.OnEnter(this);
        }

        public void Update(float elapseSeconds, float realElapseSeconds) { CurrentState?.OnUpdate(this, elapseSeconds, realElapseSeconds); }

        public void Shutdown()
        {
            CurrentState?.OnLeave(this, true);
            CurrentState = null;
            foreach (var state in mStates) state.OnDestroy(this);
            mStates.Clear();
        }
    }

    sealed class FsmManager : IFsmManager
    {
        readonly List<IFsmRunner> mFsms = new List<IFsmRunner>();

        internal Fsm<T> CreateFsm<T>(T owner, FsmState<T>[] states) where T : class
        {
            var fsm = new Fsm<T>(owner, states);
            mFsms.Add(fsm);
            return fsm;
        }

        internal void Update(float elapseSeconds, float realElapseSeconds)
        {
            foreach (var fsm in mFsms.ToArray()) fsm.Update(elapseSeconds, realElapseSeconds);
        }

        internal void Shutdown()
        {
            foreach (var fsm in mFsms.ToArray()) fsm.Shutdown();
            mFsms.Clear();
        }
    }
}

namespace GameFramework.Procedure
{
    public abstract class ProcedureBase : FsmState<IProcedureManager> { }

    public interface IProcedureManager
    {
        ProcedureBase CurrentProcedure { get; }
        void Initialize(IFsmManager fsmManager, params ProcedureBase[] procedures);
        void StartProcedure<T>() where T : ProcedureBase;
        void StartProcedure(Type procedureType);
        bool HasProcedure(Type procedureType);
        ProcedureBase GetProcedure(Type procedureType);
    }

    /// <summary>Runs the procedures as the states of one state machine owned by the manager.</summary>
    sealed class ProcedureManager : IProcedureManager
    {
        Fsm<IProcedureManager> mFsm;

        Fsm<IProcedureManager> Machine { get { return mFsm ?? throw new InvalidOperationException("You must initialize procedure first."); } }

        public ProcedureBase CurrentProcedure { get { return (ProcedureBase)Machine.CurrentState; } }

        public void Initialize(IFsmManager fsmManager, params ProcedureBase[] procedures)
        {
            if (!(fsmManager is FsmManager manager)) throw new ArgumentException("FSM manager is invalid.");
            mFsm = manager.CreateFsm<IProcedureManager>(this, procedures);
        }

        public void StartProcedure<T>() where T : ProcedureBase { StartProcedure(typeof(T)); }
        public void StartProcedure(Type procedureType) { Machine.Start(procedureType); }
        public bool HasProcedure(Type procedureType) { return Machine.GetState(procedureType) != null; }
        public ProcedureBase GetProcedure(Type procedureType) { return (ProcedureBase)Machine.GetState(procedureType); }
    }
}

namespace GameFramework.Event { internal static class NamespaceMarker { } }
namespace GameFramework.HotFix { internal static class NamespaceMarker { } }
namespace GameFramework.Resource { internal static class NamespaceMarker { } }
namespace UnityGameFramework.Runtime { internal static class NamespaceMarker { } }
