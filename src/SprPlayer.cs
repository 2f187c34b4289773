/*
 * Plays frame-by-frame sprite animation on this object's SpriteRenderer, using InvokeRepeating at
 * 1/Speed seconds per frame. Each Play method resets progress, sets the speed and the stop rule,
 * then restarts the timer. The stop rule is a cycle count, a time limit when CountPlayMax is 0, or
 * endless looping. Restore stops the timer.
 */
using UnityEngine;

public class SprPlayer : MonoBehaviour
{
    [Tooltip("播放速率(每秒多少帧)")]
    public float Speed = 10;
    [Tooltip("播放时间（秒）")]
    public float TimeLen = 1;
    [Tooltip("播放次数(等于0时，播放时间生效)")]
    public int CountPlayMax = 1;
    [Tooltip("包含的帧动画")]
    public Sprite[] SpriteAnims;
    [Tooltip("是否开启循环")]
    public bool Loop;
    [Tooltip("是否一开始就播放")]
    public bool PlayOnStart = true;
    private bool bPlaying;
    private float TimeCount;
    private float TimeStep;
    private int SpriteCur;
    private int CountPlay;

    protected void Awake()
    {

    }
    protected void Start()
    {
        // Starts only when PlayOnStart is true; the time limit begins at TimeLen.
        TimeCount = TimeLen;
        if (PlayOnStart) PlayNormal();
    }

    private void ResetData()
    {
        CountPlay = 0;
        SpriteCur = 0;
        // Loop is cleared here, so only PlayLoop, which sets it afterwards, ends up looping.
        Loop = false;
    }

    public void SetScale(float size) 
    {
        transform.localScale = Vector3.one * size;
    }

    protected void PlayNormal() 
    {
        CancelInvoke("Playing");
        InvokeRepeating("Playing", 0f, 1f / Speed);
    }
    public void PlayOnce(float speed = 30)
    {
        // Previous invokes are cancelled in PlayNormal, so calling a Play method while one is running
        // restarts the cycle.
        ResetData();
        this.Speed = speed;
        CountPlayMax = 1;
        PlayNormal();
    }
    public void PlayByCount(float speed = 30, int count = 1)
    {
        ResetData();
        this.Speed = speed;
        CountPlayMax = count;
        PlayNormal();
    }
    public void PlayByTime(float len, float speed = 30)
    {
        ResetData();
        this.Speed = speed;
        TimeCount = len;
        CountPlayMax = 0;
        PlayNormal();
    }
    public void PlayLoop(float speed = 30)
    {
        ResetData();
        Loop = true;
        this.Speed = speed;
        PlayNormal();
    }
    private void Playing()
    {
        this.gameObject.GetComponent<SpriteRenderer>().sprite = SpriteAnims[SpriteCur];
        SpriteCur++;
        if (SpriteCur >= SpriteAnims.Length)
        {
            CountPlay++;
            SpriteCur = 0;
        }
        if (Loop) return;
        if (CountPlayMax == 0)
        {
            // Frames shown divided by Speed gives elapsed time. At Speed 10 with 5 frames and
            // TimeCount 1, the 11th tick gives (2*5+1)/10 = 1.1 and playback stops.
            if ((CountPlay * SpriteAnims.Length + SpriteCur) / Speed > TimeCount)
            {
                Restore();
            }
        }
        else
        {
            // CountPlay only rises when the last frame wraps, so playback stops right after the
            // final frame of the last cycle.
            if (CountPlay >= CountPlayMax)
            {
                Restore();
            }
        }
    }
    public void Restore()
    {
        CancelInvoke("Playing");
    }
}
