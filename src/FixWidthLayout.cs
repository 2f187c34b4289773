using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adds no behaviour of its own to HorizontalLayoutGroup.
/// </summary>
public class FixWidthLayout : HorizontalLayoutGroup
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
