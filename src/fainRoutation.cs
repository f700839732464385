using UnityEngine;

/// <summary>
/// Fast spin of 50 degrees per frame on local z.
/// </summary>
public class fainRoutation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0f, 0f, 50.0f);
    }
}
