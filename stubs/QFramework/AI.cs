// Stand-in for QFramework's AI brain parts: the actions and decisions that a brain's states hold.
using UnityEngine;

namespace QFramework
{
    public abstract class AIAction : MonoBehaviour
    {
        public abstract void PerformAction();
        public virtual void OnEnterState() { }
        public virtual void OnExitState() { }
    }

    public abstract class AIDecision : MonoBehaviour
    {
        public abstract bool Decide();
    }
}
