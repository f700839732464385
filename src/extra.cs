using UnityEngine;

/// <summary>
/// Constant spin of 4 degrees per frame on local z.
/// </summary>
public class extra : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0f, 0f, 4.0f);
    }
}
