/*
 * Plays DragonBones animations on an armature found in a child object, cross-fading to the idle,
 * walk or interact clip named by the public strings. A private state remembers the last clip, so
 * repeated play calls do not restart the fade.
 */
using UnityEngine;
using DragonBones;

public class CharacterAnime : MonoBehaviour
{
    public string idleAnime = "zd";
    public string walkAnime = "walk";
    public string interactAnime = "dc";

    private enum State
    {
        Idle,
        Walk,
        Interact
    }

    /// <summary>
    /// Defaults to Idle, so a first PlayIdle call does nothing until another state has been
    /// entered.
    /// </summary>
    private State state;
    private UnityArmatureComponent armatureComp;

    void Start()
    { 
        armatureComp = transform.GetComponentInChildren<UnityArmatureComponent>();
    }

    void Update()
    {
        
    }

    public void PlayIdle()
    {
        if(state != State.Idle)
        {
            armatureComp.animation.FadeIn(idleAnime , 0.5f, 0, 0, null, AnimationFadeOutMode.SameLayerAndGroup);
            armatureComp.animation.timeScale = 1f;
            state = State.Idle;
        }
    }

    public void PlayWalk( float speed)
    {
        if (state != State.Walk)
        {
            if(armatureComp != null)
            {
                armatureComp.animation.FadeIn(walkAnime, 0.25f, 0, 0, null, AnimationFadeOutMode.SameLayerAndGroup);
            }
            state = State.Walk;
        }
        // Set outside the state check so speed changes apply while already walking; a walkSpeed of
        // 0.1 plays at a tenth of normal speed.
        armatureComp.animation.timeScale = speed;
    }

    public void PlayInteract()
    {
        if(state != State.Interact)
        {
            // Play times is 1, so this clip plays once, while idle and walk pass 0 and loop.
            armatureComp.animation.FadeIn(interactAnime, 0.25f, 1, 0, null, AnimationFadeOutMode.SameLayerAndGroup);
            armatureComp.animation.timeScale = 1f;
            state = State.Interact;
        }
    }
}
