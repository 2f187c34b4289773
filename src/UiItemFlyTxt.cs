/*
 * Pooled floating "+ amount" label. Awake captures the text's start position. Fly resets the text
 * there, plays the DragonBones clip once and raises the text 100 units in half a second. When the
 * clip completes, the tween is killed and the object returns to the pool.
 */
using System;
using CL;
using DG.Tweening;
using QFramework;
using UnityEngine;
using DragonBones;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class UiItemFlyTxt : PoolObj
{

    public Text mText;
    public UnityArmatureComponent Dragon;
	

#region data
    private ListenerDelegate<EventObject> dbDelegate;
  
    private Vector3 Pos;

#endregion
    protected override void Awake()
    {
        Pos = mText.transform.localPosition;
        dbDelegate = OnAnimationEventHandler;
    }

#region logic

    public void Fly(string txt)
    {
        mText.text = "+ "+txt;
        mText.transform.localPosition = Pos;
        Dragon.AddEventListener(EventObject.COMPLETE, dbDelegate);
        // Dividing by Time.timeScale cancels game slow-down, so a timeScale of 0.5 plays the clip
        // at 2.
        Dragon.animation.timeScale = 1f / Time.timeScale;
        Dragon.animation.Play("zd",1);
        // SetUpdate(true) lets the tween ignore timeScale, like the clip.
        mText.transform.DOLocalMoveY(mText.transform.localPosition.y + 100, 0.5f)
            .SetUpdate(true);
    }

    private void OnAnimationEventHandler(string type, EventObject obj)
    {
        mText.transform.DOKill();
        Restore();
    }
    #endregion
}
