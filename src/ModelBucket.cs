using UnityEngine;

/// <summary>
/// Has no behaviour yet; it only exists on the object.
/// </summary>
public class ModelBucket : MonoBehaviour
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
