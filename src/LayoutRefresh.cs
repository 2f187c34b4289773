/*
 * Forces an immediate layout rebuild of this object's RectTransform twice, 0.3 and 0.6 seconds
 * after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class LayoutRefresh : MonoBehaviour
{

    public float TimeDelay = 0.3f;

    void Start()
    {

        Invoke("Hand", 0.3f);
        Invoke("Hand", 0.6f);
    }

    void Update()
    {

    }

    private void Hand()
    {
        LayoutRebuilder.ForceRebuildLayoutImmediate(GetComponent<RectTransform>());
    }

}
