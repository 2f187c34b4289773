// Stand-in for GameFramework: the module entry and the procedure state machine.
using System;
using System.Collections.Generic;
using System.Linq;
using GameFramework.Fsm;
using GameFramework.Procedure;

namespace GameFramework
{
    /// <summary>Holds the one FSM manager and the one procedure manager; the game calls Update every frame.</summary>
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

        /// <summary>Runs the current state's OnUpdate.</summary>
        public static void Update(float elapseSeconds, float realElapseSeconds)
        {
            sProcedureManager?.Fsm?.Update(elapseSeconds, realElapseSeconds);
        }
    }
}

namespace GameFramework.Fsm
{
    public interface IFsmManager { }

    public interface IFsm<T> where T : class { }

    /// <summary>A state: OnEnter, OnUpdate and OnLeave while it is current.</summary>
    public abstract class FsmState<T> where T : class
    {
        protected internal virtual void OnEnter(IFsm<T> fsm) { }
        protected internal virtual void OnUpdate(IFsm<T> fsm, float elapseSeconds, float realElapseSeconds) { }
        protected internal virtual void OnLeave(IFsm<T> fsm, bool isShutdown) { }

        /// <summary>Leaves the current state and enters the state of the given type (it works from OnEnter and OnUpdate too).</summary>
        protected void ChangeState(IFsm<T> fsm, Type stateType)
        {
            ((Fsm<T>)fsm).Enter(stateType);
        }
    }

    sealed class Fsm<T> : IFsm<T> where T : class
    {
        readonly List<FsmState<T>> mStates;
        FsmState<T> mCurrent;

        internal Fsm(FsmState<T>[] states) { mStates = states.ToList(); }

        internal void Enter(Type type)
        {
            var state = mStates.FirstOrDefault(s => s.GetType() == type) ?? throw new InvalidOperationException("FSM can not change state to '" + type?.FullName + "' which is not exist.");
            mCurrent?.OnLeave(this, false);
            mCurrent = state;
            state.OnEnter(this);
        }

        internal void Update(float elapseSeconds, float realElapseSeconds) { mCurrent?.OnUpdate(this, elapseSeconds, realElapseSeconds); }
    }

    sealed class FsmManager : IFsmManager { }
}

namespace GameFramework.Procedure
{
    public abstract class ProcedureBase : FsmState<IProcedureManager> { }

    public interface IProcedureManager
    {
        void Initialize(IFsmManager fsmManager, params ProcedureBase[] procedures);
        void StartProcedure<T>() where T : ProcedureBase;
    }

    /// <summary>Runs the procedures as the states of one state machine.</summary>
    sealed class ProcedureManager : IProcedureManager
    {
        internal Fsm<IProcedureManager> Fsm;

        public void Initialize(IFsmManager fsmManager, params ProcedureBase[] procedures) { Fsm = new Fsm<IProcedureManager>(procedures); }
        public void StartProcedure<T>() where T : ProcedureBase { Fsm.Enter(typeof(T)); }
    }
}

namespace GameFramework.Event { internal static class NamespaceMarker { } }
namespace GameFramework.HotFix { internal static class NamespaceMarker { } }
namespace GameFramework.Resource { internal static class NamespaceMarker { } }
namespace UnityGameFramework.Runtime { internal static class NamespaceMarker { } }
