/*
 * Keeps this object at the offset from the player it had at start, applied in LateUpdate after the
 * player has moved that frame.
 */
using UnityEngine;

public class fallowPlayer : MonoBehaviour
{
    public GameObject player;
    public playerControler pc;
    private Vector3 offset;



    void Start()
    {
        offset = transform.position - player.transform.position;
        pc = player.GetComponent<playerControler>();
        

    }

    void LateUpdate()
    {
        transform.position = player.transform.position + offset;

    }

}
