/*
 * Vertical layout group that, on each FixedUpdate, sets every child RectTransform's height to one
 * fifth of its width, then rebuilds its layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyLayout : VerticalLayoutGroup
{
    int Once = 0;

    protected override void Start()
    {
        
    }

    protected override void OnEnable()
    { 
    
    }
    void FixedUpdate()
    {
        if (Once == 0)
        {
            ttt();
        }
        else
        {
            Once = -1;
        }

    }

    private void ttt()
    {
        // Includes this object's own RectTransform, so it is resized too.
        RectTransform[] rects = GetComponentsInChildren<RectTransform>();
        foreach (var c in rects)
        {
            c.sizeDelta = new Vector2(c.sizeDelta.x, c.sizeDelta.x * 0.2f);

        }
        LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
    }
}
