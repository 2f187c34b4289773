 
/*
 * Calls Restore once this object's ParticleSystem has stopped, checking every frame.
 */
using UnityEngine;

 

public class PoolParticleSystem : CL.PoolObj
{
 
 
    protected override void Update()
    {
        if (GetComponent<ParticleSystem>().isStopped)
        {
            Restore();
        }

    }
 
}
