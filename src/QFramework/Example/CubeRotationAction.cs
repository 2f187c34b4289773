/*
 * Spins its object 10 degrees about the Y axis every frame while active. PerformAction turns the
 * spin on, OnExitState turns it off, and OnEnterState leaves it unchanged.
 */
using UnityEngine;

namespace QFramework.Example
{
    public class CubeRotationAction : AIAction
    {
        private bool mActive;

        public override void PerformAction()
        {
            mActive = true;
        }

        public override void OnEnterState()
        {
        }

        public override void OnExitState()
        {
            mActive = false;
        }

        private void Update()
        {
            if (mActive)
            {
                transform.Rotate(0, 10, 0);
            }
        }
    }
}
