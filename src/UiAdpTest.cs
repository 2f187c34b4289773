using UnityEngine;
using UnityEngine.UI;

public class UiAdpTest : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Vector2 v = GetComponent<RectTransform>().sizeDelta;
        Rect rect = GetComponent<Image>().sprite.rect;
        // Runs every frame, keeping the sprite's aspect: a 200x100 sprite at width 300 gives
        // height 150.
        float b = rect.height / rect.width;
        v.y = v.x * b;
        Debug.LogError(v);
        GetComponent<RectTransform>().sizeDelta = v;
    }
}
