using UnityEngine;

/// <summary>
/// Trigger that destroys road pieces it touches, so passed segments are removed.
/// </summary>
public class destoryroad : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "road" )
        {
            Destroy(other.gameObject);
        }
    }

}
