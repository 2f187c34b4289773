/*
 * Drives the CharacterAnime on the same object from three mode flags. StartIdle, StartInteract and
 * StartWalk each set one flag and clear the other two. Every FixedUpdate sends the play call that
 * matches the set flag, so a mode change takes effect on the next physics step.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterAnime))]
public class Character : MonoBehaviour
{
    public float walkSpeed = 0.1f;

    protected CharacterAnime anime;
    private bool isWalkAnime;
    private bool isIdleAnime;
    private bool isInteringAnime;

    protected virtual void Start()
    {
        anime = GetComponent<CharacterAnime>();
        // Walk is the starting mode, so the walk animation plays from the first FixedUpdate until
        // another Start method is called.
        isWalkAnime = true;
    }

    protected virtual void FixedUpdate()
    {
        ControlAnime();
    }

    protected virtual void HandleIdle()
    { 

    }

    protected virtual void HandleInteract()
    { 

    }

    protected virtual void HandleWalk()
    { 

    }

    protected virtual void ControlAnime()
    {
        // Only one flag is true at a time, so only one branch runs; the call repeats every step,
        // but CharacterAnime restarts no fade for its current state.
        if(isWalkAnime == true)
        {
            // Sent every step, so changes to walkSpeed while walking still reach the animation
            // time scale.
            anime.PlayWalk(walkSpeed);
        }
        else if(isIdleAnime == true)
        {
            anime.PlayIdle();
        }
        else if(isInteringAnime == true)
        {
            anime.PlayInteract();
        }
    }

    public void StartIdle()
    {
        if(isIdleAnime == false)
        {
            isIdleAnime = true;
            isWalkAnime = false;
            isInteringAnime = false;
        }
    }

    public void StartInteract()
    {
        if(isInteringAnime == false)
        {
            isInteringAnime = true;
            isIdleAnime = false;
            isWalkAnime = false;
        }
    }

    public void StartWalk()
    {
        if(isWalkAnime == false)
        {
            isWalkAnime = true;
            isIdleAnime = false;
            isInteringAnime = false;
        }
    }
}
